/*
 * Pairs a command with an image so both can be handed on together.
 */
using System.Windows.Input;
using System.Windows.Media;

namespace DALVORIX.DropdownButton
{
    public class ExchangeArgs
    {
        public ICommand AttachedCommand { get; set; }
        public ImageSource AttachedImage { get; set; }
    }
}
