using System;
using System.IO;
using Xunit;

namespace Mailman.Tests
{
    // One class, so that the tests, which all read the console, run one at a time.
    public class OutlookTests : IDisposable
    {
        private readonly TextWriter console = Console.Out;
        private readonly StringWriter printed = new StringWriter();

        public OutlookTests()
        {
            // xUnit makes a new instance for each test, so each test reads only its own output.
            Console.SetOut(printed);
        }

        public void Dispose()
        {
            // Restores the console so that output after this test does not go into this instance's
            // writer.
            Console.SetOut(console);
        }

        [Fact]
        public void EmailIsSentWithItsFieldsAndExistingAttachments()
        {
            // GetTempFileName creates an empty file, so this attachment exists. The ".missing"
            // path is never created.
            var attachment = Path.GetTempFileName();
            var missing = attachment + ".missing";

            var result = Outlook._Email("ann@example.com", "Report", "<b>Ready</b>", "Html", "bob@example.com", "",
                "High", new[] { attachment, missing }, "Send");

            Assert.Equal("Success", result);
            var output = printed.ToString();
            Assert.StartsWith("Sent MailItem", output);
            Assert.Contains("To: ann@example.com", output);
            Assert.Contains("CC: bob@example.com", output);
            Assert.Contains("HTMLBody: <b>Ready</b>", output);
            Assert.Contains("Importance: olImportanceHigh", output);
            // The line ends right after the first path. Entries are joined with "; ", so a kept
            // second path would follow on the same line.
            Assert.Contains("Attachments: " + attachment + Environment.NewLine, output);
            // This line is skipped when an assert above fails, which leaves the temporary file
            // behind.
            File.Delete(attachment);
        }

        [Fact]
        public void PlainTextEmailPutsTheTextInBody()
        {
            Outlook._Email("ann@example.com", "Report", "Ready", "Plain Text", ActionType: "Save");

            var output = printed.ToString();
            Assert.Contains("BodyFormat: olFormatPlain", output);
            Assert.Contains("Body: Ready", output);
            // A null HTMLBody prints as nothing, so this shows plain text left HTMLBody unset.
            Assert.Contains("HTMLBody: " + Environment.NewLine, output);
        }

        [Fact]
        public void TaskIsAssignedToItsRecipientWithItsStatus()
        {
            var result = Outlook._TaskRequest("bob@example.com", "Check", "Check the levels", new DateTime(2026, 12, 14),
                new DateTime(2026, 12, 18), 40, "Low", "Waiting", null, "Wait");

            Assert.Equal("Success", result);
            var output = printed.ToString();
            // The action "Wait" is expected to show the task modally rather than send it.
            Assert.StartsWith("Displayed (modal) TaskItem", output);
            Assert.Contains("Recipients: bob@example.com", output);
            Assert.Contains("Assigned: True", output);
            Assert.Contains("PercentComplete: 40", output);
            Assert.Contains("Status: olTaskWaiting", output);
            Assert.Contains("Importance: olImportanceLow", output);
        }

        [Fact]
        public void ContactSentGoesAsVcardToSendTo()
        {
            var result = Outlook._Contact("Carol Smith", "carol@example.com", "555 0100", "555 0101", "Smith Design",
                "Architect", "1 Main Street", "", "Send", "dan@example.com", "eve@example.com", "Carol's card");

            Assert.Equal("Success", result);
            var output = printed.ToString();
            Assert.StartsWith("Sent MailItem", output);
            Assert.Contains("Subject: Carol's card", output);
            Assert.Contains("To: dan@example.com", output);
            Assert.Contains("CC: eve@example.com", output);
            // The vCard text is the mail's attachment and is printed with it, so its lines appear
            // in the output.
            Assert.Contains("FN:Carol Smith", output);
            Assert.Contains("TITLE:Architect", output);
            Assert.Contains("ADR;TYPE=WORK:;;1 Main Street", output);
        }

        [Fact]
        public void UnknownActionTypeIsInvalidAndDoesNothing()
        {
            Assert.Equal("Action Type Invalid", Outlook._Email("ann@example.com", "Report", "Ready", ActionType: "Post"));
            Assert.Equal("Action Type Invalid", Outlook._TaskRequest("bob@example.com", "Check", "", DateTime.Today,
                DateTime.Today, ActionType: "Post"));
            Assert.Equal("Action Type Invalid", Outlook._Contact("Carol Smith", "", "", "", ActionType: "Post"));
            // An empty console shows that no item was displayed, sent or saved for an invalid
            // action.
            Assert.Equal("", printed.ToString());
        }
    }
}
