namespace ObreLia;

partial class EditExe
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
        if (disposing && (components != null)) components.Dispose();
        base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        label1 = new Label();
        cboProdType = new ComboBox();
        CategoryByUser = new ComboBox();
        btnOK = new Button();
        labExeName = new Label();
        txtCustomName = new Label();
        chkIngoreApp = new CheckBox();
        label5 = new Label();
        lblCategory = new Label();
        label7 = new Label();
        lbl1 = new Label();
        lbl2 = new Label();
        txtCat = new TextBox();
        btnAddCategory = new Button();
        flpFreqUse = new FlowLayoutPanel();
        flpFreqCategory = new FlowLayoutPanel();
        label2 = new Label();
        label3 = new Label();
        label4 = new Label();
        label6 = new Label();
        linkLabel1 = new LinkLabel();
        btnCategory = new Button();
        flowLayoutPanel1 = new FlowLayoutPanel();
        flpPanel1 = new FlowLayoutPanel();
        flpPanel2 = new FlowLayoutPanel();
        flpPanelHost = new FlowLayoutPanel();
        panel1 = new Panel();
        flowLayoutPanel1.SuspendLayout();
        flpPanel1.SuspendLayout();
        flpPanel2.SuspendLayout();
        flpPanelHost.SuspendLayout();
        panel1.SuspendLayout();
        SuspendLayout();
        // 
        // label1
        // 
        label1.AutoSize = true;
        label1.Location = new Point(12, 39);
        label1.Name = "label1";
        label1.Size = new Size(76, 15);
        label1.TabIndex = 0;
        label1.Text = "Productivity:";
        // 
        // cboProdType
        // 
        cboProdType.AutoCompleteCustomSource.AddRange(new[] { "Highly-productive", "Moderately-productive", "Unproductive", "Personal" });
        cboProdType.DrawMode = DrawMode.OwnerDrawVariable;
        cboProdType.FormattingEnabled = true;
        cboProdType.Items.AddRange(new object[] { "Highly-productive", "Moderately-productive", "Unproductive", "Personal" });
        cboProdType.Location = new Point(96, 36);
        cboProdType.Name = "cboProdType";
        cboProdType.Size = new Size(181, 23);
        cboProdType.TabIndex = 1;
        cboProdType.DrawItem += cboProdType_DrawItem;
        // 
        // CategoryByUser
        // 
        CategoryByUser.AutoCompleteCustomSource.AddRange(new[] { "Productivity", "Communication", "Entertainment", "Streaming", "Learning", "Excercise", "Housework", "Information retrival" });
        CategoryByUser.FormattingEnabled = true;
        CategoryByUser.Items.AddRange(new object[] { "Productivity" });
        CategoryByUser.Location = new Point(16, 31);
        CategoryByUser.Name = "CategoryByUser";
        CategoryByUser.Size = new Size(150, 23);
        CategoryByUser.TabIndex = 5;
        // 
        // btnOK
        // 
        btnOK.Location = new Point(383, 404);
        btnOK.Name = "btnOK";
        btnOK.Size = new Size(119, 23);
        btnOK.TabIndex = 6;
        btnOK.Text = "OK";
        btnOK.UseVisualStyleBackColor = true;
        btnOK.Click += btnOK_Click;
        // 
        // labExeName
        // 
        labExeName.AutoSize = true;
        labExeName.Cursor = Cursors.IBeam;
        labExeName.Location = new Point(96, 9);
        labExeName.Name = "labExeName";
        labExeName.Size = new Size(61, 15);
        labExeName.TabIndex = 7;
        labExeName.Text = "exeName.*";
        // 
        // txtCustomName
        // 
        txtCustomName.AutoSize = true;
        txtCustomName.BackColor = Color.Transparent;
        txtCustomName.Cursor = Cursors.IBeam;
        txtCustomName.Location = new Point(96, 9);
        txtCustomName.Name = "txtCustomName";
        txtCustomName.Size = new Size(87, 15);
        txtCustomName.TabIndex = 11;
        txtCustomName.Text = "Custom name...";
        txtCustomName.Click += txtCustomName_Click;
        // 
        // chkIngoreApp
        // 
        chkIngoreApp.AutoSize = true;
        chkIngoreApp.Location = new Point(302, 38);
        chkIngoreApp.Name = "chkIngoreApp";
        chkIngoreApp.Size = new Size(177, 19);
        chkIngoreApp.TabIndex = 28;
        chkIngoreApp.Text = "Ignore productivity for this app";
        chkIngoreApp.UseVisualStyleBackColor = true;
        // 
        // label5
        // 
        label5.AutoSize = true;
        label5.Location = new Point(12, 9);
        label5.Name = "label5";
        label5.Size = new Size(79, 15);
        label5.TabIndex = 29;
        label5.Text = "Custom name:";
        // 
        // lblCategory
        // 
        lblCategory.AutoSize = true;
        lblCategory.Location = new Point(16, 9);
        lblCategory.Name = "lblCategory";
        lblCategory.Size = new Size(507, 15);
        lblCategory.TabIndex = 12;
        lblCategory.Text = "More fine-grained categories allow your detailed notes to be analysed in more detail, try editing a string compression or string to see a preview of the word and a grammatical classification, after that you can add a category.";
        // 
        // label7
        // 
        label7.AutoSize = true;
        label7.Location = new Point(12, 65);
        label7.Name = "label7";
        label7.Size = new Size(59, 15);
        label7.TabIndex = 14;
        label7.Text = "Category:";
        // 
        // lbl1
        // 
        lbl1.AutoSize = true;
        lbl1.Cursor = Cursors.IBeam;
        lbl1.Location = new Point(17, 302);
        lbl1.Name = "lbl1";
        lbl1.Size = new Size(297, 15);
        lbl1.TabIndex = 15;
        lbl1.Text = "Choose a word and we will show you what type it is.";
        lbl1.Click += lbl1_Click;
        // 
        // lbl2
        // 
        lbl2.AutoSize = true;
        lbl2.Cursor = Cursors.IBeam;
        lbl2.Location = new Point(30, 315);
        lbl2.Name = "lbl2";
        lbl2.Size = new Size(22, 15);
        lbl2.TabIndex = 16;
        lbl2.Text = "....";
        // 
        // txtCat
        // 
        txtCat.Location = new Point(169, 31);
        txtCat.Name = "txtCat";
        txtCat.Size = new Size(335, 23);
        txtCat.TabIndex = 17;
        txtCat.TextChanged += txtCat_TextChanged;
        // 
        // btnAddCategory
        // 
        btnAddCategory.Location = new Point(536, 31);
        btnAddCategory.Name = "btnAddCategory";
        btnAddCategory.Size = new Size(68, 23);
        btnAddCategory.TabIndex = 18;
        btnAddCategory.Text = "Add";
        btnAddCategory.UseVisualStyleBackColor = true;
        btnAddCategory.Click += btnAddCategory_Click;
        // 
        // flpFreqUse
        // 
        flpFreqUse.BackColor = SystemColors.Window;
        flpFreqUse.BorderStyle = BorderStyle.FixedSingle;
        flpFreqUse.FlowDirection = FlowDirection.LeftToRight;
        flpFreqUse.Location = new Point(12, 148);
        flpFreqUse.Name = "flpFreqUse";
        flpFreqUse.Size = new Size(592, 45);
        flpFreqUse.TabIndex = 22;
        flpFreqUse.WrapContents = false;
        // 
        // flpFreqCategory
        // 
        flpFreqCategory.AutoScroll = true;
        flpFreqCategory.BackColor = SystemColors.Window;
        flpFreqCategory.BorderStyle = BorderStyle.FixedSingle;
        flpFreqCategory.FlowDirection = FlowDirection.LeftToRight;
        flpFreqCategory.Location = new Point(12, 198);
        flpFreqCategory.Name = "flpFreqCategory";
        flpFreqCategory.Size = new Size(592, 145);
        flpFreqCategory.TabIndex = 23;
        // 
        // label2
        // 
        label2.AutoSize = true;
        label2.Name = "label2";
        // 
        // label3
        // 
        label3.AutoSize = true;
        label3.Name = "label3";
        // 
        // label4
        // 
        label4.AutoSize = true;
        label4.Name = "label4";
        // 
        // label6
        // 
        label6.AutoSize = true;
        label6.Name = "label6";
        // 
        // linkLabel1
        // 
        linkLabel1.AutoSize = true;
        linkLabel1.Name = "linkLabel1";
        // 
        // btnCategory
        // 
        btnCategory.Location = new Point(96, 61);
        btnCategory.Name = "btnCategory";
        btnCategory.Size = new Size(75, 23);
        btnCategory.Text = "Category";
        btnCategory.UseVisualStyleBackColor = true;
        btnCategory.Click += btnCategory_Click;
        // 
        // flowLayoutPanel1
        // 
        flowLayoutPanel1.AutoSize = true;
        flowLayoutPanel1.Controls.Add(label2);
        flowLayoutPanel1.Controls.Add(label3);
        flowLayoutPanel1.Controls.Add(label4);
        flowLayoutPanel1.Controls.Add(label6);
        flowLayoutPanel1.Controls.Add(linkLabel1);
        flowLayoutPanel1.Name = "flowLayoutPanel1";
        // 
        // flpPanel1
        // 
        flpPanel1.Controls.Add(labExeName);
        flpPanel1.Controls.Add(txtCustomName);
        flpPanel1.Location = new Point(96, 6);
        flpPanel1.Name = "flpPanel1";
        flpPanel1.Size = new Size(506, 24);
        flpPanel1.WrapContents = false;
        // 
        // flpPanel2
        // 
        flpPanel2.AutoSize = true;
        flpPanel2.Controls.Add(lbl1);
        flpPanel2.Controls.Add(lbl2);
        flpPanel2.Name = "flpPanel2";
        // 
        // flpPanelHost
        // 
        flpPanelHost.Controls.Add(flpPanel2);
        flpPanelHost.Controls.Add(flowLayoutPanel1);
        flpPanelHost.FlowDirection = FlowDirection.TopDown;
        flpPanelHost.Location = new Point(12, 348);
        flpPanelHost.Name = "flpPanelHost";
        flpPanelHost.Size = new Size(365, 85);
        // 
        // panel1
        // 
        panel1.Controls.Add(lblCategory);
        panel1.Controls.Add(CategoryByUser);
        panel1.Controls.Add(txtCat);
        panel1.Controls.Add(btnAddCategory);
        panel1.Location = new Point(0, 86);
        panel1.Name = "panel1";
        panel1.Size = new Size(618, 58);
        // 
        // EditExe
        // 
        AutoScaleDimensions = new SizeF(7F, 15F);
        AutoScaleMode = AutoScaleMode.Font;
        Font = new Font("Segoe UI", 9F);
        ClientSize = new Size(618, 439);
        Controls.Add(flpFreqCategory);
        Controls.Add(flpFreqUse);
        Controls.Add(label7);
        Controls.Add(label5);
        Controls.Add(chkIngoreApp);
        Controls.Add(btnOK);
        Controls.Add(cboProdType);
        Controls.Add(label1);
        Controls.Add(btnCategory);
        Controls.Add(flpPanel1);
        Controls.Add(flpPanelHost);
        Controls.Add(panel1);
        FormBorderStyle = FormBorderStyle.None;
        MaximizeBox = false;
        MinimizeBox = false;
        Name = "EditExe";
        ShowInTaskbar = false;
        StartPosition = FormStartPosition.CenterParent;
        Text = "Configure";
        Load += EditExe_Load;
        flowLayoutPanel1.ResumeLayout(false);
        flowLayoutPanel1.PerformLayout();
        flpPanel1.ResumeLayout(false);
        flpPanel1.PerformLayout();
        flpPanel2.ResumeLayout(false);
        flpPanel2.PerformLayout();
        flpPanelHost.ResumeLayout(false);
        flpPanelHost.PerformLayout();
        panel1.ResumeLayout(false);
        panel1.PerformLayout();
        ResumeLayout(false);
        PerformLayout();
    }

    #endregion

    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.Label label5;
    private System.Windows.Forms.Label label7;
    private System.Windows.Forms.Label lblCategory;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.ComboBox cboProdType;
    internal System.Windows.Forms.ComboBox CategoryByUser;
    private System.Windows.Forms.Label labExeName;
    private System.Windows.Forms.Label txtCustomName;
    private System.Windows.Forms.CheckBox chkIngoreApp;
    private System.Windows.Forms.LinkLabel linkLabel1;
    private System.Windows.Forms.Button btnOK;
    private System.Windows.Forms.FlowLayoutPanel flpFreqUse;
    private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
    private System.Windows.Forms.FlowLayoutPanel flpPanel1;
    private System.Windows.Forms.Label lbl1;
    private System.Windows.Forms.FlowLayoutPanel flpFreqCategory;
    internal System.Windows.Forms.TextBox txtCat;
    private System.Windows.Forms.Button btnAddCategory;
    private System.Windows.Forms.Button btnCategory;
    private System.Windows.Forms.Label label3;
    private System.Windows.Forms.Label lbl2;
    private System.Windows.Forms.FlowLayoutPanel flpPanel2;
    private System.Windows.Forms.Label label4;
    private System.Windows.Forms.Panel panel1;
    private System.Windows.Forms.Label label6;
    private System.Windows.Forms.FlowLayoutPanel flpPanelHost;
}
