/*
 * Empty user control; its constructor only runs the designer setup.
 */
namespace ObreLia;

public partial class ExeProcess : UserControl
{
    public ExeProcess()
    {
        InitializeComponent();
    }
}
