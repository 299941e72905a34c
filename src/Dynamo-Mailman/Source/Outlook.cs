/*
 * Exposes three static Dynamo nodes that create an Outlook mail, task or contact item through COM
 * interop, fill it from the arguments, and then display, send or save it. Each node first gets an
 * Outlook Application from GetApp, which attaches to a running Outlook process if there is one and
 * otherwise starts a new instance. Option strings such as importance, body format, task status and
 * action are matched by exact, case-sensitive switch cases. Each node returns "Success", "Action
 * Type Invalid" or an exception message as a string rather than throwing.
 */
using Autodesk.DesignScript.Runtime;
using Microsoft.Office.Interop.Outlook;
using System;
using System.Linq;
using System.Runtime.InteropServices;

namespace Mailman
{
    /// <summary>
    /// The constructor is internal and hidden from the Dynamo library, so the class is used only
    /// through its static nodes.
    /// </summary>
    public class Outlook
    {
        [IsVisibleInDynamoLibrary(false)]
        internal Outlook()
        {
        }

        //Helper Function to get the correct application instance
        [IsVisibleInDynamoLibrary(false)]
        internal static Microsoft.Office.Interop.Outlook.Application GetApp()
        {
            Microsoft.Office.Interop.Outlook.Application app = null;
            // A running process named OUTLOOK decides the branch: if one exists, the registered
            // active object is fetched. If not, a new instance is created. An exception thrown
            // here reaches the caller's catch block and becomes the returned string.
            if (System.Diagnostics.Process.GetProcessesByName("OUTLOOK").Count() > 0)
            {
                app = Marshal.GetActiveObject("Outlook.Application") as global::Microsoft.Office.Interop.Outlook.Application;
            }
            else
            {
                // Creating ApplicationClass starts a new Outlook COM instance when none is
                // running.
                app = new global::Microsoft.Office.Interop.Outlook.ApplicationClass();
            }

            return app;
        }

        /// <summary>
        /// Sends mail using MS Outlook
        /// </summary>
        /// <param name="To">Specify recepients seperated by ;</param>
        /// <param name="Subject">Subject of Mail</param>
        /// <param name="MailBody">Body of Mail</param>
        /// <param name="BodyFormat">Html, Plain Text, Rich Text</param>
        /// <param name="CC">Specify recepients seperated by ;</param> 
        /// <param name="BCC">Specify recepients seperated by ;</param> 
        /// <param name="Importance">High, Normal, Low</param> 
        /// <param name="AttachementPaths">List of Attachments</param> 
        /// <param name="ActionType">Display, Send, Wait, Save</param> 
        /// <returns></returns>
        [IsVisibleInDynamoLibrary(true)]
        public static string _Email(string To, string Subject, string MailBody, string BodyFormat = "Html", string CC = "", string BCC = "", string Importance = "Normal", string[] AttachementPaths = null, string ActionType = "Display")
        {
            try
            {
                Microsoft.Office.Interop.Outlook.Application _Outlook = GetApp();
                // The "as" cast yields null if the created item is not a MailItem. The property
                // set that follows would then throw, and that message is returned.
                Microsoft.Office.Interop.Outlook.MailItem newMail = _Outlook.CreateItem(Microsoft.Office.Interop.Outlook.OlItemType.olMailItem) as Microsoft.Office.Interop.Outlook.MailItem;

                string Result = "Success";
                newMail.Subject = Subject;
                // To, CC and BCC take the semicolon-separated strings exactly as given. The empty
                // defaults leave those recipient lines blank.
                newMail.To = To;
                newMail.CC = CC;
                newMail.BCC = BCC;

                // Matching is exact, so a value such as "high" or "" falls to the default and
                // gives Normal importance.
                switch (Importance)
                {
                    case ("High"): newMail.Importance = OlImportance.olImportanceHigh; break;
                    case ("Normal"): newMail.Importance = OlImportance.olImportanceNormal; break;
                    case ("Low"): newMail.Importance = OlImportance.olImportanceLow; break;
                    default: newMail.Importance = OlImportance.olImportanceNormal; break;
                }


                // There is no default case. A value such as "html" sets neither the format nor the
                // body, so the mail keeps Outlook's default format with an empty body.
                switch (BodyFormat)
                {
                    case ("Plain Text"):
                        newMail.BodyFormat = OlBodyFormat.olFormatPlain;
                        // Plain Text and Rich Text both write the Body property, and only Html
                        // writes HTMLBody.
                        newMail.Body = MailBody;
                        break;
                    case ("Rich Text"):
                        newMail.BodyFormat = OlBodyFormat.olFormatRichText;
                        newMail.Body = MailBody;
                        break;
                    case ("Html"):
                        newMail.BodyFormat = OlBodyFormat.olFormatHTML;
                        newMail.HTMLBody = MailBody;
                        break;
                }


                // A null array skips attachments entirely. A path that does not exist as a file is
                // skipped without any message, so the result can still be "Success". Type.Missing
                // fills the optional COM parameters.
                if (AttachementPaths != null)
                {
                    foreach (string path in AttachementPaths)
                    {
                        if (System.IO.File.Exists(path))
                        {
                            newMail.Attachments.Add(path, System.Type.Missing, System.Type.Missing, System.Type.Missing);
                        }
                    }
                }




                // Display(false) opens the item and returns at once. Display(true) is modal and
                // blocks until the user closes the window. Send and Save persist or deliver the
                // item. Any other value leaves the created item unsent and unsaved, and returns
                // "Action Type Invalid".
                switch (ActionType)
                {
                    case ("Display"): newMail.Display(false); break;
                    case ("Send"): newMail.Send(); break;
                    case ("Wait"): newMail.Display(true); break;
                    case ("Save"): newMail.Save(); break;
                    default: Result = "Action Type Invalid"; break;
                }

                return Result;
            }
            catch (System.Exception ex)
            {
                // Any COM or argument failure is returned as its message text, so Dynamo shows it
                // as node output instead of a node error.
                return ex.Message;
            }
        }

        /// <summary>
        /// Sends a Task using MS Outlook
        /// </summary>
        /// <param name="To">Specify recepients seperated by ;</param>
        /// <param name="Subject">Subject of the Task</param>
        /// <param name="TaskBody">Body of the Task</param>
        /// <param name="PercentComplete">Completed percentage</param>
        /// <param name="Importance">High, Normal, Low</param> 
        /// <param name="Status">"Not Started", "In Progress", "Complete", "Waiting", "Deferred"</param> 
        /// <param name="StartDate">Date & Time of the task</param> 
        /// <param name="DueDate">Date & Time of the task</param> 
        /// <param name="AttachementPaths">List of Attachments</param> 
        /// <param name="ActionType">Display, Send, Wait, Save</param> 
        /// <returns></returns>
        [IsVisibleInDynamoLibrary(true)]
        public static string _TaskRequest(string To, string Subject, string TaskBody, System.DateTime StartDate, System.DateTime DueDate, int PercentComplete = 0, string Importance = "Normal", string Status = "Not Started", string[] AttachementPaths = null, string ActionType = "Display")
        {
            try
            {
                Microsoft.Office.Interop.Outlook.Application _Outlook = GetApp();
                Microsoft.Office.Interop.Outlook.TaskItem objItem;

                string Result = "Success";


                objItem = _Outlook.CreateItem(Microsoft.Office.Interop.Outlook.OlItemType.olTaskItem) as Microsoft.Office.Interop.Outlook.TaskItem;

                // The whole To string is passed to a single Recipients.Add call rather than being
                // split here.
                objItem.Recipients.Add(To);

                objItem.Body = TaskBody;
                // PercentComplete is passed to Outlook without any range check in this method.
                objItem.PercentComplete = PercentComplete;
                objItem.Subject = Subject;

                // Assign turns the task into a task request before its dates, status and
                // importance are set. This lets the Send action deliver it to the recipient.
                objItem.Assign();

                objItem.StartDate = StartDate;
                objItem.DueDate = DueDate;

                // There is no default case, so an unmatched status such as "Completed" leaves the
                // status Outlook gives the item.
                switch (Status)
                {
                    case ("Not Started"): objItem.Status = OlTaskStatus.olTaskNotStarted; break;
                    case ("Deferred"): objItem.Status = OlTaskStatus.olTaskDeferred; break;
                    case ("In Progress"): objItem.Status = OlTaskStatus.olTaskInProgress; break;
                    case ("Waiting"): objItem.Status = OlTaskStatus.olTaskWaiting; break;
                    case ("Complete"): objItem.Status = OlTaskStatus.olTaskComplete; break;
                }

                // Importance mapping is the same as in _Email: unmatched values give Normal.
                switch (Importance)
                {
                    case ("High"): objItem.Importance = OlImportance.olImportanceHigh; break;
                    case ("Normal"): objItem.Importance = OlImportance.olImportanceNormal; break;
                    case ("Low"): objItem.Importance = OlImportance.olImportanceLow; break;
                    default: objItem.Importance = OlImportance.olImportanceNormal; break;
                }


                // Attachments follow the same rules as in _Email: null skips them all, and missing
                // files are skipped without any message.
                if (AttachementPaths != null)
                {
                    foreach (string path in AttachementPaths)
                    {
                        if (System.IO.File.Exists(path))
                        {
                            objItem.Attachments.Add(path, System.Type.Missing, System.Type.Missing, System.Type.Missing);
                        }
                    }
                }



                // The actions behave as in _Email. For example, "Wait" blocks the Dynamo run until
                // the task window is closed.
                switch (ActionType)
                {
                    case ("Display"): objItem.Display(false); break;
                    case ("Send"): objItem.Send(); break;
                    case ("Wait"): objItem.Display(true); break;
                    case ("Save"): objItem.Save(); break;
                    default: Result = "Action Type Invalid"; break;
                }

                return Result;
            }
            catch (System.Exception ex)
            {
                // Exceptions from Assign, Recipients.Add or the date setters all end up as the
                // returned message.
                return ex.Message;
            }
        }

        /// <summary>
        /// Creates a new Conatct using MS Outlook
        /// </summary>
        /// <param name="FullName">Full Name</param>
        /// <param name="Email">email</param>
        /// <param name="PrimaryPhoneNo">Primary Phone No</param>
        /// <param name="MobileNumber">Mobile Phone No</param>
        /// <param name="ContactPicturePath">Conatct Picture Full Path</param>   
        /// <param name="Company">Conatct's Company Name</param>
        /// <param name="JobTitle">Job Title</param>
        /// <param name="Address">Conatct's Address</param>
        /// <param name="ActionType">Display, Send, Wait, Save</param>
        /// <param name="SendTo">If the Send option is selected speciofy the email's To list seperated by ;</param>
        /// <param name="SendCC">If the Send option is selected speciofy the email's CC list seperated by ;</param>
        /// <param name="SendSubject">If the Send option is selected speciofy the email's subject</param>
        /// <returns></returns>
        [IsVisibleInDynamoLibrary(true)]
        public static string _Contact(string FullName, string Email, string PrimaryPhoneNo, string MobileNumber, string Company = "", string JobTitle = "", string Address = "", string ContactPicturePath = "", string ActionType = "Save", string SendTo = "", string SendCC = "", string SendSubject = "")
        {
            try
            {
                Microsoft.Office.Interop.Outlook.Application _Outlook = GetApp();
                // As in the other nodes, a failed cast leaves newContact null, and the first
                // property set then throws into the catch.
                Microsoft.Office.Interop.Outlook.ContactItem newContact = _Outlook.CreateItem(Microsoft.Office.Interop.Outlook.OlItemType.olContactItem) as Microsoft.Office.Interop.Outlook.ContactItem;

                string Result = "Success";

                newContact.FullName = FullName;
                // The email goes into the contact's first email address slot. Address is stored as
                // the business address.
                newContact.Email1Address = Email;
                newContact.PrimaryTelephoneNumber = PrimaryPhoneNo;
                newContact.MobileTelephoneNumber = MobileNumber;
                newContact.CompanyName = Company;
                newContact.JobTitle = JobTitle;
                newContact.BusinessAddress = Address;

                // The empty-string default means no picture is added. Any non-empty path is passed
                // to AddPicture, and a bad path raises an exception that is returned as the
                // message.
                if (ContactPicturePath != "")
                {
                    newContact.AddPicture(ContactPicturePath);
                }

                // Unlike the other nodes, the default action here is "Save". SendTo, SendCC and
                // SendSubject are read only in the Send case.
                switch (ActionType)
                {
                    case ("Display"):
                        newContact.Display(false);
                        break;
                    case ("Send"):
                        // ForwardAsVcard creates a new mail with the contact attached as a vCard.
                        // That mail is sent immediately, and the contact itself is not saved in
                        // this branch.
                        Microsoft.Office.Interop.Outlook.MailItem newMail = newContact.ForwardAsVcard();
                        newMail.To = SendTo;
                        newMail.CC = SendCC;
                        newMail.Subject = SendSubject;
                        // Send delivers the vCard mail. With the empty SendTo default, the
                        // recipients come only from SendCC, if any.
                        newMail.Send();

                        break;
                    case ("Wait"):
                        newContact.Display(true);
                        break;
                    case ("Save"):
                        newContact.Save();
                        break;
                    default:
                        Result = "Action Type Invalid";
                        break;
                }


                return Result;
            }
            catch (System.Exception ex)
            {
                // Errors from AddPicture, ForwardAsVcard or Send are returned as text, like the
                // other nodes.
                return ex.Message;
            }

        }
    }
}
