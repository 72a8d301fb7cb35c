using System;
using System.Windows.Input;

namespace DALVORIX.Commands
{
    /// <summary>
    /// Both sides of a DropDownButton swap: the clicked child and the root, with their commands.
    /// </summary>
    public class CommandEventArgs : EventArgs
    {
        public object MyObject { get; set; }
        public object RootObject { get; set; }
        public ICommand CurrentCommand { get; set; }
        public ICommand RootCommand { get; set; }
    }
}
