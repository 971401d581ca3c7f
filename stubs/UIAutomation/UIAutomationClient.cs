// Stand-in (Mono only) for UIAutomationClient, part of Windows' UI Automation in the .NET Framework: the members
// that FormGani calls. There is no UI Automation here: no element can be had for a window handle, as the
// user32 stand-in finds no windows. On Windows the framework's own assembly is used.
using System.Collections;
using System.Collections.Generic;

[assembly: System.Reflection.AssemblyVersion("4.0.0.0")]

namespace System.Windows.Automation
{
    public class Condition { }

    public class PropertyCondition : Condition
    {
        public PropertyCondition(AutomationProperty property, object value) { Property = property; Value = value; }
        public AutomationProperty Property { get; private set; }
        public object Value { get; private set; }
    }

    public class AutomationElementCollection : ICollection
    {
        readonly List<AutomationElement> items = new List<AutomationElement>();
        public AutomationElement this[int index] { get { return items[index]; } }
        public int Count { get { return items.Count; } }
        public object SyncRoot { get { return this; } }
        public bool IsSynchronized { get { return false; } }
        public void CopyTo(Array array, int index) { ((ICollection)items).CopyTo(array, index); }
        public IEnumerator GetEnumerator() { return items.GetEnumerator(); }
    }

    public sealed class AutomationElement
    {
        public static readonly AutomationProperty ControlTypeProperty = AutomationProperty.Register(30003, "AutomationElementIdentifiers.ControlTypeProperty");

        AutomationElement() { }

        public static AutomationElement FromHandle(IntPtr hwnd)
        {
            throw new ElementNotAvailableException();
        }

        public AutomationElementCollection FindAll(TreeScope scope, Condition condition) { return new AutomationElementCollection(); }

        public AutomationElementInformation Current { get { return new AutomationElementInformation(); } }

        public void SetFocus() { throw new ElementNotAvailableException(); }

        public struct AutomationElementInformation
        {
            public string Name { get { return ""; } }
        }
    }

    public class ElementNotAvailableException : InvalidOperationException
    {
        public ElementNotAvailableException() : base("No UI Automation element is available here.") { }
    }
}
