// Stand-in (Mono only) for UIAutomationTypes, part of Windows' UI Automation in the .NET Framework: the types
// that FormGani names. On Windows the framework's own assembly is used.
[assembly: System.Reflection.AssemblyVersion("4.0.0.0")]

namespace System.Windows.Automation
{
    public enum TreeScope { Element = 1, Children = 2, Descendants = 4, Subtree = 7, Parent = 8, Ancestors = 16 }

    public class AutomationIdentifier
    {
        internal AutomationIdentifier(int id, string programmaticName) { Id = id; ProgrammaticName = programmaticName; }
        public int Id { get; private set; }
        public string ProgrammaticName { get; private set; }
    }

    public class AutomationProperty : AutomationIdentifier
    {
        internal AutomationProperty(int id, string programmaticName) : base(id, programmaticName) { }
        public static AutomationProperty Register(int id, string programmaticName) { return new AutomationProperty(id, programmaticName); }
    }

    public class ControlType : AutomationIdentifier
    {
        ControlType(int id, string programmaticName) : base(id, programmaticName) { }
        public static readonly ControlType TabItem = new ControlType(50019, "ControlType.TabItem");
    }
}
