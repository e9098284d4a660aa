using System.Windows.Forms;

namespace RAMV.RAMVControls
{
    /// <summary>
    /// The text box the data views enter an account's name in.
    /// </summary>
    public class RAMVTextBox : TextBox
    {
    }
}
