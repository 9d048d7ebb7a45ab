namespace MainGUI
{
    partial class FormConnectPE
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.labelIP = new System.Windows.Forms.Label();
            this.ccipAddress = new CCIPAddressControl();
            this.buttonConnect = new System.Windows.Forms.Button();
            this.radioTCP = new System.Windows.Forms.RadioButton();
            this.radioUDP = new System.Windows.Forms.RadioButton();
            this.groupBoxSearch = new System.Windows.Forms.GroupBox();
            this.buttonScanRange = new System.Windows.Forms.Button();
            this.buttonScanBroadcast = new System.Windows.Forms.Button();
            this.listViewBoards = new System.Windows.Forms.ListView();
            this.columnIPAddress = new System.Windows.Forms.ColumnHeader();
            this.buttonConnectChecked = new System.Windows.Forms.Button();
            this.buttonClose = new System.Windows.Forms.Button();
            this.groupBoxSearch.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelIP
            // 
            this.labelIP.Location = new System.Drawing.Point(12, 15);
            this.labelIP.Name = "labelIP";
            this.labelIP.Size = new System.Drawing.Size(75, 20);
            this.labelIP.Text = "IP Address";
            // 
            // ccipAddress
            // 
            this.ccipAddress.Location = new System.Drawing.Point(90, 12);
            this.ccipAddress.Name = "ccipAddress";
            this.ccipAddress.Size = new System.Drawing.Size(150, 20);
            this.ccipAddress.TabIndex = 0;
            this.ccipAddress.TextChanged += new System.EventHandler(this.ccipAddress_TextChanged);
            // 
            // buttonConnect
            // 
            this.buttonConnect.Location = new System.Drawing.Point(253, 10);
            this.buttonConnect.Name = "buttonConnect";
            this.buttonConnect.Size = new System.Drawing.Size(95, 25);
            this.buttonConnect.TabIndex = 1;
            this.buttonConnect.Text = "Connect";
            this.buttonConnect.UseVisualStyleBackColor = true;
            this.buttonConnect.Click += new System.EventHandler(this.buttonConnect_Click);
            // 
            // radioTCP
            // 
            this.radioTCP.Location = new System.Drawing.Point(90, 40);
            this.radioTCP.Name = "radioTCP";
            this.radioTCP.Size = new System.Drawing.Size(60, 20);
            this.radioTCP.TabIndex = 2;
            this.radioTCP.Text = "TCP";
            // 
            // radioUDP
            // 
            this.radioUDP.Location = new System.Drawing.Point(155, 40);
            this.radioUDP.Name = "radioUDP";
            this.radioUDP.Size = new System.Drawing.Size(60, 20);
            this.radioUDP.TabIndex = 3;
            this.radioUDP.Text = "UDP";
            // 
            // groupBoxSearch
            // 
            this.groupBoxSearch.Controls.Add(this.buttonScanRange);
            this.groupBoxSearch.Controls.Add(this.buttonScanBroadcast);
            this.groupBoxSearch.Controls.Add(this.listViewBoards);
            this.groupBoxSearch.Controls.Add(this.buttonConnectChecked);
            this.groupBoxSearch.Location = new System.Drawing.Point(12, 70);
            this.groupBoxSearch.Name = "groupBoxSearch";
            this.groupBoxSearch.Size = new System.Drawing.Size(336, 200);
            this.groupBoxSearch.TabIndex = 4;
            this.groupBoxSearch.TabStop = false;
            this.groupBoxSearch.Text = "Search";
            // 
            // buttonScanRange
            // 
            this.buttonScanRange.Location = new System.Drawing.Point(10, 20);
            this.buttonScanRange.Name = "buttonScanRange";
            this.buttonScanRange.Size = new System.Drawing.Size(120, 25);
            this.buttonScanRange.TabIndex = 0;
            this.buttonScanRange.Text = "IP Range Scan";
            this.buttonScanRange.UseVisualStyleBackColor = true;
            this.buttonScanRange.Click += new System.EventHandler(this.buttonScanRange_Click);
            // 
            // buttonScanBroadcast
            // 
            this.buttonScanBroadcast.Location = new System.Drawing.Point(136, 20);
            this.buttonScanBroadcast.Name = "buttonScanBroadcast";
            this.buttonScanBroadcast.Size = new System.Drawing.Size(120, 25);
            this.buttonScanBroadcast.TabIndex = 1;
            this.buttonScanBroadcast.Text = "Broadcast Scan";
            this.buttonScanBroadcast.UseVisualStyleBackColor = true;
            this.buttonScanBroadcast.Click += new System.EventHandler(this.buttonScanBroadcast_Click);
            // 
            // listViewBoards
            // 
            this.listViewBoards.CheckBoxes = true;
            this.listViewBoards.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { this.columnIPAddress });
            this.listViewBoards.FullRowSelect = true;
            this.listViewBoards.Location = new System.Drawing.Point(10, 52);
            this.listViewBoards.Name = "listViewBoards";
            this.listViewBoards.Size = new System.Drawing.Size(316, 105);
            this.listViewBoards.TabIndex = 2;
            this.listViewBoards.UseCompatibleStateImageBehavior = false;
            this.listViewBoards.View = System.Windows.Forms.View.Details;
            this.listViewBoards.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.listViewBoards_ItemChecked);
            // 
            // columnIPAddress
            // 
            this.columnIPAddress.Text = "IP Address";
            this.columnIPAddress.Width = 200;
            // 
            // buttonConnectChecked
            // 
            this.buttonConnectChecked.Enabled = false;
            this.buttonConnectChecked.Location = new System.Drawing.Point(231, 165);
            this.buttonConnectChecked.Name = "buttonConnectChecked";
            this.buttonConnectChecked.Size = new System.Drawing.Size(95, 25);
            this.buttonConnectChecked.TabIndex = 3;
            this.buttonConnectChecked.Text = "Connect";
            this.buttonConnectChecked.UseVisualStyleBackColor = true;
            this.buttonConnectChecked.Click += new System.EventHandler(this.buttonConnectChecked_Click);
            // 
            // buttonClose
            // 
            this.buttonClose.Location = new System.Drawing.Point(273, 280);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(75, 25);
            this.buttonClose.TabIndex = 5;
            this.buttonClose.Text = "Close";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // FormConnectPE
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(360, 317);
            this.Controls.Add(this.labelIP);
            this.Controls.Add(this.ccipAddress);
            this.Controls.Add(this.buttonConnect);
            this.Controls.Add(this.radioTCP);
            this.Controls.Add(this.radioUDP);
            this.Controls.Add(this.groupBoxSearch);
            this.Controls.Add(this.buttonClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormConnectPE";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Connect (Ethernet)";
            this.groupBoxSearch.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Label labelIP;
        private CCIPAddressControl ccipAddress;
        private System.Windows.Forms.Button buttonConnect;
        private System.Windows.Forms.RadioButton radioTCP;
        private System.Windows.Forms.RadioButton radioUDP;
        private System.Windows.Forms.GroupBox groupBoxSearch;
        private System.Windows.Forms.Button buttonScanRange;
        private System.Windows.Forms.Button buttonScanBroadcast;
        private System.Windows.Forms.ListView listViewBoards;
        private System.Windows.Forms.ColumnHeader columnIPAddress;
        private System.Windows.Forms.Button buttonConnectChecked;
        private System.Windows.Forms.Button buttonClose;
    }
}
