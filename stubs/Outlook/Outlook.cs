// Stand-in for Microsoft Outlook and its interop assembly (Microsoft.Office.Interop.Outlook),
// which neither runs nor is served here: only the members that Mailman.Outlook calls.
// Items keep what they are given; Display, Send and Save print the action and every field
// of the item to standard output, in place of what Outlook would show, send or save.
using System;
using System.Collections.Generic;

namespace Microsoft.Office.Interop.Outlook
{
    public enum OlItemType { olMailItem = 0, olContactItem = 2, olTaskItem = 3 }

    public enum OlImportance { olImportanceLow = 0, olImportanceNormal = 1, olImportanceHigh = 2 }

    public enum OlBodyFormat { olFormatPlain = 1, olFormatHTML = 2, olFormatRichText = 3 }

    public enum OlTaskStatus { olTaskNotStarted = 0, olTaskInProgress = 1, olTaskComplete = 2, olTaskWaiting = 3, olTaskDeferred = 4 }

    public interface Application
    {
        object CreateItem(OlItemType ItemType);
    }

    public class ApplicationClass : Application
    {
        public object CreateItem(OlItemType ItemType)
        {
            switch (ItemType)
            {
                case OlItemType.olMailItem: return new MailItem();
                case OlItemType.olTaskItem: return new TaskItem();
                // Any item type other than mail or task gives a ContactItem in this stub, whereas
                // Outlook creates an item of the type asked for, such as an appointment.
                default: return new ContactItem();
            }
        }
    }

    public class Attachments
    {
        private readonly List<string> sources = new List<string>();

        public void Add(object Source, object Type, object Position, object DisplayName)
        {
            // Only the text of Source is kept. Type, Position and DisplayName are ignored, whereas
            // Outlook attaches the file at the given path and shows the display name.
            sources.Add(Source.ToString());
        }

        public override string ToString()
        {
            return string.Join("; ", sources);
        }
    }

    public class Recipients
    {
        private readonly List<string> names = new List<string>();

        /// <summary>
        /// Returns nothing in this stub, unlike Outlook, whose Recipients.Add returns the new
        /// Recipient.
        /// </summary>
        public void Add(string Name)
        {
            names.Add(Name);
        }

        public override string ToString()
        {
            return string.Join("; ", names);
        }
    }

    public abstract class Item
    {
        public void Display(object Modal)
        {
            Print((bool)Modal ? "Displayed (modal)" : "Displayed");
        }

        public void Save()
        {
            Print("Saved");
        }

        protected void Print(string action)
        {
            Console.WriteLine(action + " " + GetType().Name);
            foreach (var property in GetType().GetProperties())
            {
                Console.WriteLine("  " + property.Name + ": " + property.GetValue(this));
            }
        }
    }

    public class MailItem : Item
    {
        public string Subject { get; set; }
        public string To { get; set; }
        public string CC { get; set; }
        public string BCC { get; set; }
        public OlImportance Importance { get; set; }
        public OlBodyFormat BodyFormat { get; set; }
        public string Body { get; set; }
        public string HTMLBody { get; set; }
        public Attachments Attachments { get; } = new Attachments();

        public void Send()
        {
            Print("Sent");
        }
    }

    public class TaskItem : Item
    {
        public string Subject { get; set; }
        public Recipients Recipients { get; } = new Recipients();
        public bool Assigned { get; private set; }
        public string Body { get; set; }
        public int PercentComplete { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime DueDate { get; set; }
        public OlTaskStatus Status { get; set; }
        public OlImportance Importance { get; set; }
        public Attachments Attachments { get; } = new Attachments();

        public void Assign()
        {
            Assigned = true;
        }

        public void Send()
        {
            Print("Sent");
        }
    }

    public class ContactItem : Item
    {
        public string FullName { get; set; }
        public string Email1Address { get; set; }
        public string PrimaryTelephoneNumber { get; set; }
        public string MobileTelephoneNumber { get; set; }
        public string CompanyName { get; set; }
        public string JobTitle { get; set; }
        public string BusinessAddress { get; set; }
        public string Picture { get; private set; }

        public void AddPicture(string Path)
        {
            Picture = Path;
        }

        public MailItem ForwardAsVcard()
        {
            var vcard = string.Join("\r\n", "BEGIN:VCARD", "VERSION:3.0", "FN:" + FullName, "EMAIL:" + Email1Address,
                "TEL;TYPE=WORK:" + PrimaryTelephoneNumber, "TEL;TYPE=CELL:" + MobileTelephoneNumber,
                "ORG:" + CompanyName, "TITLE:" + JobTitle, "ADR;TYPE=WORK:;;" + BusinessAddress, "END:VCARD");
            var mail = new MailItem();
            mail.Attachments.Add(vcard, Type.Missing, Type.Missing, FullName + ".vcf");
            return mail;
        }
    }
}
