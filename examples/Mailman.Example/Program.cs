/*
 * Calls three Mailman.Outlook nodes in order (an email with CC and High importance, a task request
 * and a contact) and writes each return value to the console. With the stub interop, an item that
 * a node displays, sends or saves prints its fields there first.
 */
using System;

namespace Mailman.Example
{
    // Does Dynamo's part: calls each node of Mailman.Outlook once and prints what it returns.
    class Program
    {
        static void Main()
        {
            Console.WriteLine(Outlook._Email("ann@example.com", "Weekly report", "<p>The report is ready.</p>",
                CC: "bob@example.com", Importance: "High", ActionType: "Send"));
            Console.WriteLine(Outlook._TaskRequest("bob@example.com", "Check the model", "Check the levels.",
                new DateTime(2026, 12, 14, 9, 0, 0), new DateTime(2026, 12, 18, 17, 0, 0), 10, Status: "In Progress", ActionType: "Send"));
            Console.WriteLine(Outlook._Contact("Carol Smith", "carol@example.com", "+1 555 0100", "+1 555 0101",
                "Smith Design", "Architect", "1 Main Street, Springfield"));
        }
    }
}
