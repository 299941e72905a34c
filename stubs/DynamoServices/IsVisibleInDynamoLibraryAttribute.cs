// Stand-in for Dynamo's DynamoServices assembly, which no registry here serves:
// only the attribute that Mailman.Outlook puts on its members. Dynamo itself reads
// it to choose the members it shows as nodes; without Dynamo nothing reads it.
using System;

namespace Autodesk.DesignScript.Runtime
{
    [AttributeUsage(AttributeTargets.All)]
    public class IsVisibleInDynamoLibraryAttribute : Attribute
    {
        public IsVisibleInDynamoLibraryAttribute(bool visible)
        {
        }
    }
}
