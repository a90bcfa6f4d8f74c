namespace ObreLia;

partial class ExeProcess
{
    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;


    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }

        base.Dispose(disposing);
    }

    #region Component Designer generated code

    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        components = new System.ComponentModel.Container();
        label1 = new System.Windows.Forms.Label();
        cboProdType = new System.Windows.Forms.ComboBox();
        CategoryByUser = new System.Windows.Forms.ComboBox();
        chkIngoreApp = new System.Windows.Forms.CheckBox();
    }

    #endregion

    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.ComboBox cboProdType;
    private System.Windows.Forms.ComboBox CategoryByUser;
    private System.Windows.Forms.CheckBox chkIngoreApp;
}
