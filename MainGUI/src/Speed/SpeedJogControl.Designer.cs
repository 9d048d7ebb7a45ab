namespace MainGUI.Speed
{
	partial class SpeedJogControl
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

		#region Component Designer generated code

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SpeedJogControl));
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.jogSpeedRegulationGroupBox = new System.Windows.Forms.GroupBox();
			this.speedDownButton = new System.Windows.Forms.Button();
			this.speedAmountBox = new System.Windows.Forms.TextBox();
			this.speedUpButton = new System.Windows.Forms.Button();
			this.labelSpeedAmount = new System.Windows.Forms.Label();
			this.operationDataNoText = new System.Windows.Forms.TextBox();
			this.decelTimeValue = new System.Windows.Forms.TextBox();
			this.accelTimeValue = new System.Windows.Forms.TextBox();
			this.torqueLimitValue = new System.Windows.Forms.TextBox();
			this.operationSpeedValue = new System.Windows.Forms.TextBox();
			this.operationDataNoDesc = new System.Windows.Forms.Label();
			this.operationDataNoValue = new System.Windows.Forms.ComboBox();
			this.operationDataNoName = new System.Windows.Forms.Label();
			this.decelTimeDesc = new System.Windows.Forms.Label();
			this.accelTimeDesc = new System.Windows.Forms.Label();
			this.torqueLimitDesc = new System.Windows.Forms.Label();
			this.operationSpeedDesc = new System.Windows.Forms.Label();
			this.eStopButton = new System.Windows.Forms.Button();
			this.fwdButton = new System.Windows.Forms.Button();
			this.stopButton = new System.Windows.Forms.Button();
			this.decelTimeName = new System.Windows.Forms.Label();
			this.revButton = new System.Windows.Forms.Button();
			this.accelTimeName = new System.Windows.Forms.Label();
			this.torqueLimitName = new System.Windows.Forms.Label();
			this.operationSpeedName = new System.Windows.Forms.Label();
			this.groupBox1.SuspendLayout();
			this.jogSpeedRegulationGroupBox.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.jogSpeedRegulationGroupBox);
			this.groupBox1.Controls.Add(this.operationDataNoText);
			this.groupBox1.Controls.Add(this.decelTimeValue);
			this.groupBox1.Controls.Add(this.accelTimeValue);
			this.groupBox1.Controls.Add(this.torqueLimitValue);
			this.groupBox1.Controls.Add(this.operationSpeedValue);
			this.groupBox1.Controls.Add(this.operationDataNoDesc);
			this.groupBox1.Controls.Add(this.operationDataNoValue);
			this.groupBox1.Controls.Add(this.operationDataNoName);
			this.groupBox1.Controls.Add(this.decelTimeDesc);
			this.groupBox1.Controls.Add(this.accelTimeDesc);
			this.groupBox1.Controls.Add(this.torqueLimitDesc);
			this.groupBox1.Controls.Add(this.operationSpeedDesc);
			this.groupBox1.Controls.Add(this.eStopButton);
			this.groupBox1.Controls.Add(this.fwdButton);
			this.groupBox1.Controls.Add(this.stopButton);
			this.groupBox1.Controls.Add(this.decelTimeName);
			this.groupBox1.Controls.Add(this.revButton);
			this.groupBox1.Controls.Add(this.accelTimeName);
			this.groupBox1.Controls.Add(this.torqueLimitName);
			this.groupBox1.Controls.Add(this.operationSpeedName);
			resources.ApplyResources(this.groupBox1, "groupBox1");
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.TabStop = false;
			// 
			// jogSpeedRegulationGroupBox
			// 
			this.jogSpeedRegulationGroupBox.Controls.Add(this.speedDownButton);
			this.jogSpeedRegulationGroupBox.Controls.Add(this.speedAmountBox);
			this.jogSpeedRegulationGroupBox.Controls.Add(this.speedUpButton);
			this.jogSpeedRegulationGroupBox.Controls.Add(this.labelSpeedAmount);
			resources.ApplyResources(this.jogSpeedRegulationGroupBox, "jogSpeedRegulationGroupBox");
			this.jogSpeedRegulationGroupBox.Name = "jogSpeedRegulationGroupBox";
			this.jogSpeedRegulationGroupBox.TabStop = false;
			// 
			// speedDownButton
			// 
			resources.ApplyResources(this.speedDownButton, "speedDownButton");
			this.speedDownButton.Name = "speedDownButton";
			this.speedDownButton.UseVisualStyleBackColor = true;
			this.speedDownButton.Click += new System.EventHandler(this.speedDownButton_Click);
			// 
			// speedAmountBox
			// 
			resources.ApplyResources(this.speedAmountBox, "speedAmountBox");
			this.speedAmountBox.Name = "speedAmountBox";
			this.speedAmountBox.TextChanged += new System.EventHandler(this.speedAmountBox_TextChanged);
			// 
			// speedUpButton
			// 
			resources.ApplyResources(this.speedUpButton, "speedUpButton");
			this.speedUpButton.Name = "speedUpButton";
			this.speedUpButton.UseVisualStyleBackColor = true;
			this.speedUpButton.Click += new System.EventHandler(this.speedUpButton_Click);
			// 
			// labelSpeedAmount
			// 
			resources.ApplyResources(this.labelSpeedAmount, "labelSpeedAmount");
			this.labelSpeedAmount.Name = "labelSpeedAmount";
			// 
			// operationDataNoText
			// 
			this.operationDataNoText.BorderStyle = System.Windows.Forms.BorderStyle.None;
			resources.ApplyResources(this.operationDataNoText, "operationDataNoText");
			this.operationDataNoText.ForeColor = System.Drawing.SystemColors.WindowText;
			this.operationDataNoText.Name = "operationDataNoText";
			// 
			// decelTimeValue
			// 
			resources.ApplyResources(this.decelTimeValue, "decelTimeValue");
			this.decelTimeValue.Name = "decelTimeValue";
			this.decelTimeValue.TextChanged += new System.EventHandler(this.decelTimeValue_TextChanged);
			this.decelTimeValue.KeyDown += new System.Windows.Forms.KeyEventHandler(this.decelTimeValue_KeyDown);
			this.decelTimeValue.Leave += new System.EventHandler(this.decelTimeValue_Leave);
			// 
			// accelTimeValue
			// 
			resources.ApplyResources(this.accelTimeValue, "accelTimeValue");
			this.accelTimeValue.Name = "accelTimeValue";
			this.accelTimeValue.TextChanged += new System.EventHandler(this.accelTimeValue_TextChanged);
			this.accelTimeValue.KeyDown += new System.Windows.Forms.KeyEventHandler(this.accelTimeValue_KeyDown);
			this.accelTimeValue.Leave += new System.EventHandler(this.accelTimeValue_Leave);
			// 
			// torqueLimitValue
			// 
			resources.ApplyResources(this.torqueLimitValue, "torqueLimitValue");
			this.torqueLimitValue.Name = "torqueLimitValue";
			this.torqueLimitValue.TextChanged += new System.EventHandler(this.torqueLimitValue_TextChanged);
			this.torqueLimitValue.KeyDown += new System.Windows.Forms.KeyEventHandler(this.torqueLimitValue_KeyDown);
			this.torqueLimitValue.Leave += new System.EventHandler(this.torqueLimitValue_Leave);
			// 
			// operationSpeedValue
			// 
			resources.ApplyResources(this.operationSpeedValue, "operationSpeedValue");
			this.operationSpeedValue.Name = "operationSpeedValue";
			this.operationSpeedValue.TextChanged += new System.EventHandler(this.operationSpeedValue_TextChanged);
			this.operationSpeedValue.KeyDown += new System.Windows.Forms.KeyEventHandler(this.operationSpeedValue_KeyDown);
			this.operationSpeedValue.Leave += new System.EventHandler(this.operationSpeedValue_Leave);
			// 
			// operationDataNoDesc
			// 
			resources.ApplyResources(this.operationDataNoDesc, "operationDataNoDesc");
			this.operationDataNoDesc.Name = "operationDataNoDesc";
			// 
			// operationDataNoValue
			// 
			this.operationDataNoValue.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.operationDataNoValue.FormattingEnabled = true;
			resources.ApplyResources(this.operationDataNoValue, "operationDataNoValue");
			this.operationDataNoValue.Name = "operationDataNoValue";
			this.operationDataNoValue.SelectedIndexChanged += new System.EventHandler(this.operationDataNoValue_TextChanged);
			// 
			// operationDataNoName
			// 
			resources.ApplyResources(this.operationDataNoName, "operationDataNoName");
			this.operationDataNoName.Name = "operationDataNoName";
			// 
			// decelTimeDesc
			// 
			resources.ApplyResources(this.decelTimeDesc, "decelTimeDesc");
			this.decelTimeDesc.Name = "decelTimeDesc";
			// 
			// accelTimeDesc
			// 
			resources.ApplyResources(this.accelTimeDesc, "accelTimeDesc");
			this.accelTimeDesc.Name = "accelTimeDesc";
			// 
			// torqueLimitDesc
			// 
			resources.ApplyResources(this.torqueLimitDesc, "torqueLimitDesc");
			this.torqueLimitDesc.Name = "torqueLimitDesc";
			// 
			// operationSpeedDesc
			// 
			resources.ApplyResources(this.operationSpeedDesc, "operationSpeedDesc");
			this.operationSpeedDesc.Name = "operationSpeedDesc";
			// 
			// eStopButton
			// 
			resources.ApplyResources(this.eStopButton, "eStopButton");
			this.eStopButton.Name = "eStopButton";
			this.eStopButton.UseVisualStyleBackColor = true;
			this.eStopButton.Click += new System.EventHandler(this.eStopButton_Click);
			// 
			// fwdButton
			// 
			resources.ApplyResources(this.fwdButton, "fwdButton");
			this.fwdButton.Name = "fwdButton";
			this.fwdButton.UseVisualStyleBackColor = true;
			this.fwdButton.Click += new System.EventHandler(this.fwdButton_Click);
			// 
			// stopButton
			// 
			resources.ApplyResources(this.stopButton, "stopButton");
			this.stopButton.Name = "stopButton";
			this.stopButton.UseVisualStyleBackColor = true;
			this.stopButton.Click += new System.EventHandler(this.stopButton_Click);
			// 
			// decelTimeName
			// 
			resources.ApplyResources(this.decelTimeName, "decelTimeName");
			this.decelTimeName.Name = "decelTimeName";
			// 
			// revButton
			// 
			resources.ApplyResources(this.revButton, "revButton");
			this.revButton.Name = "revButton";
			this.revButton.UseVisualStyleBackColor = true;
			this.revButton.Click += new System.EventHandler(this.revButton_Click);
			// 
			// accelTimeName
			// 
			resources.ApplyResources(this.accelTimeName, "accelTimeName");
			this.accelTimeName.Name = "accelTimeName";
			// 
			// torqueLimitName
			// 
			resources.ApplyResources(this.torqueLimitName, "torqueLimitName");
			this.torqueLimitName.Name = "torqueLimitName";
			// 
			// operationSpeedName
			// 
			resources.ApplyResources(this.operationSpeedName, "operationSpeedName");
			this.operationSpeedName.Name = "operationSpeedName";
			// 
			// SpeedJogControl
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.Controls.Add(this.groupBox1);
			this.Name = "SpeedJogControl";
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.jogSpeedRegulationGroupBox.ResumeLayout(false);
			this.jogSpeedRegulationGroupBox.PerformLayout();
			this.ResumeLayout(false);
		}

		#endregion

		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Button eStopButton;
		private System.Windows.Forms.Button fwdButton;
		private System.Windows.Forms.Button stopButton;
		private System.Windows.Forms.Label decelTimeName;
		private System.Windows.Forms.Button revButton;
		private System.Windows.Forms.Label accelTimeName;
		private System.Windows.Forms.Label torqueLimitName;
		private System.Windows.Forms.Label operationSpeedName;
		private System.Windows.Forms.Label decelTimeDesc;
		private System.Windows.Forms.Label accelTimeDesc;
		private System.Windows.Forms.Label torqueLimitDesc;
		private System.Windows.Forms.Label operationSpeedDesc;
		private System.Windows.Forms.Label operationDataNoName;
		private System.Windows.Forms.ComboBox operationDataNoValue;
		private System.Windows.Forms.Label operationDataNoDesc;
		private System.Windows.Forms.TextBox decelTimeValue;
		private System.Windows.Forms.TextBox accelTimeValue;
		private System.Windows.Forms.TextBox torqueLimitValue;
		private System.Windows.Forms.TextBox operationSpeedValue;
		private System.Windows.Forms.TextBox operationDataNoText;
		private System.Windows.Forms.GroupBox jogSpeedRegulationGroupBox;
		private System.Windows.Forms.Button speedDownButton;
		private System.Windows.Forms.TextBox speedAmountBox;
		private System.Windows.Forms.Button speedUpButton;
		private System.Windows.Forms.Label labelSpeedAmount;
	}
}
