using System.Windows.Controls;

namespace DALVORIX.DropdownButton
{
    /// <summary>
    /// The button type of PART_DEFAULTIMAGE and PART_DROPDOWNIMAGE; the template sets its image.
    /// </summary>
    public class ImageButton : Button
    {
    }
}
