using System;
using System.Security;
using System.Xml;

namespace EzRememberings
{
    class Task
    {
        /// <summary>
        /// Shared document that all lookups and saves go through; the constructor replaces this
        /// default instance with the caller's document.
        /// </summary>
        public XmlDocument xmlList = new XmlDocument();

        private string title;
        private string notes;
        private int priority;
        private bool due;
        private DateTime duedate;
        private bool remind;
        private DateTime remindtime;
        private bool complete;

        private int index;
        /// <summary>
        /// Position in the root's ChildNodes. It counts every child node type, so it matches the
        /// right task only while the root holds task elements alone.
        /// </summary>
        private int xmlID;

        public int Index { get { return index; } set { index = value; } }
        public int XmlID { get { return xmlID; } set { xmlID = value; } }
        public string Title { get { return title; } }
        public string Notes { get { return notes; } }
        public int Priority { get { return priority; } }
        public bool Due { get { return due; } }
        public DateTime DueDate { get { return duedate; } }
        public bool Reminder { get { return remind; } }
        public DateTime RemindTime { get { return remindtime; } }
        public bool Complete { get { return complete; } }

        public Task(XmlDocument xmlList, string title, string notes, int priority, bool due, DateTime duedate, bool remind, DateTime remindtime, bool complete)
        {
            this.xmlList = xmlList;
            
            if (title == "")
            {
                title = "No Title";
            }
            if (notes == "")
            {
                notes = "No Notes";
            }
            this.title = title;
            this.notes = notes;
            this.priority = priority;
            this.due = due;
            this.duedate = duedate;
            this.remind = remind;
            this.remindtime = remindtime;
            this.complete = complete;
            
            // Load replaces the whole contents of the passed document with the file, discarding
            // any unsaved changes other holders of that document made.
            xmlList.Load("todolist.xml");
        }
        public static void AddTask(XmlDocument xmlList, string title, string notes, int priority, bool due, DateTime duedate, bool remind, DateTime remindtime, bool complete)
        {
            // Parts are not zero-padded, so month 3 day 7 ends in "-3-7", and a reminder at
            // 9:05:00 is written "9:5:0".
            string ddate = duedate.Year + "-" + duedate.Month + "-" + duedate.Day;
            string time = remindtime.Hour + ":" + remindtime.Minute + ":" + remindtime.Second;

            if (title == "")
            {
                title = "No Title";
            }
            if (notes == "")
            {
                notes = "No Notes";
            }
            
            XmlElement newtask = xmlList.CreateElement("task");
            // Only title and notes are escaped because they are free text spliced into InnerXml;
            // bools serialise as "True" or "False".
            string s = "\n   <title>" + SecurityElement.Escape(title) +
                "</title>\n   <notes>" + SecurityElement.Escape(notes) +
                "</notes>\n   <priority>" + priority.ToString() +
                "</priority>\n   <due>" + due.ToString() +
                "</due>\n   <duedate>" + ddate +
                "</duedate>\n   <remind>" + remind.ToString() +
                "</remind>\n   <remindtime>" + time +
                "</remindtime>\n   <complete>" + complete.ToString() +
                "</complete>\n";

            newtask.InnerXml = s;
            
            // Requires a root element. The new task becomes the root's last child, so its position
            // is ChildNodes.Count - 1 after the append.
            xmlList.DocumentElement.AppendChild(newtask);
            xmlList.Save("todolist.xml");            
        }
        public void UpdateNote(string note)
        {
            notes = note;
            // UpdateSchema rewrites every stored field from the current in-memory values, not just
            // the notes.
            UpdateSchema();
            xmlList.Save("todolist.xml");
        }
        public void Update(string title, string notes, int priority, bool due, DateTime duedate, bool remind, DateTime remindtime, bool complete)
        {
            if (title == "")
            {
                title = "No Title";
            }
            if (notes == "")
            {
                notes = "No Notes";
            }
            this.title = title;
            this.notes = notes;
            this.priority = priority;
            this.due = due;
            this.duedate = duedate;
            this.remind = remind;
            this.remindtime = remindtime;
            this.complete = complete;
            UpdateSchema();
        }
        private void UpdateSchema()
        {
            string ddate = duedate.Year + "-" + duedate.Month + "-" + duedate.Day;
            string time = remindtime.Hour + ":" + remindtime.Minute + ":" + remindtime.Second;
            
            XmlNode root = xmlList.DocumentElement;
            // Indexing past the end of ChildNodes yields null, and the loop below then throws.
            XmlNode task = root.ChildNodes[xmlID];

            foreach (XmlNode node in task.ChildNodes)
            {
                // InnerText writes the field even where its element has no text child.
                switch (node.Name)
                {
                    case "title":
                        node.InnerText = title;
                        break;
                    case "notes":
                        node.InnerText = notes;
                        break;
                    case "priority":
                        node.InnerText = priority.ToString();
                        break;
                    case "due":
                        node.InnerText = due.ToString();
                        break;
                    case "duedate":
                        node.InnerText = ddate;
                        break;
                    case "remind":
                        node.InnerText = remind.ToString();
                        break;
                    case "remindtime":
                        node.InnerText = time;
                        break;
                    case "complete":
                        node.InnerText = complete.ToString();
                        break;
                }
            }
        }
        public void MarkComplete()
        {
            XmlNode root = xmlList.DocumentElement;
            XmlNode task = root.ChildNodes[xmlID];

            // Checks the name so a position that lands on a non-task node leaves the XML
            // untouched; the in-memory flag is still set either way.
            if (task.Name == "task")
            {
                for (int i = 0; i < task.ChildNodes.Count; i++)
                {
                    XmlNode subTask = task.ChildNodes[i];
                    if (subTask.Name == "complete")
                    {
                        // Writing through ChildNodes[0].Value requires the complete element to
                        // already hold a text child.
                        subTask.ChildNodes[0].Value = Convert.ToString(true);
                        break;
                    }
                }
            }
            this.complete = true;
        }
        public void MarkIncomplete()
        {
            XmlNode root = xmlList.DocumentElement;
            XmlNode task = root.ChildNodes[xmlID];

            if (task.Name == "task")
            {
                for (int i = 0; i < task.ChildNodes.Count; i++)
                {
                    XmlNode subTask = task.ChildNodes[i];
                    if (subTask.Name == "complete")
                    {
                        // Writes "False", the same form bool.ToString produces in AddTask and
                        // UpdateSchema.
                        subTask.ChildNodes[0].Value = Convert.ToString(false);
                        break;
                    }
                }
            }
            this.complete = false;
        }
        public void Delete()
        {
            XmlNode root = xmlList.DocumentElement;
            XmlNode item = root.ChildNodes[xmlID];
            // Clears the element's children and attributes before detaching it. After removal
            // every later task sits one position lower.
            item.RemoveAll();
            root.RemoveChild(item);
            xmlList.Save("todolist.xml");
        }
        /// <summary>
        /// Produces the labels PriorityCompare reads back. An out-of-range value yields "Medium",
        /// which PriorityCompare does not recognise and so ranks as 3.
        /// </summary>
        public string PriorityString()
        {
            string p = "";
            switch (this.priority)
            {
                case 5:
                    p = "High";
                    break;
                case 4:
                    p = "MH";
                    break;
                case 3:
                    p = "Med";
                    break;
                case 2:
                    p = "ML";
                    break;
                case 1:
                    p = "Low";
                    break;
                default:
                    p = "Medium";
                    break;
            }
            return p;
        }
        public void offsetID()
        {
            // Keeps the position at zero or above; a task already at 0 keeps 0.
            if (xmlID > 0)
            {
                xmlID = xmlID - 1;
            }
        }
    }
}
