using System.Windows.Forms;

/// <summary>
/// The base form of every form of the program.
/// </summary>
public class MainForm3 : Form
{
}
