using System;
using System.ComponentModel;
using System.Windows.Forms;
using NetworkModule;


namespace MainGUI
{
    /// <summary>
    /// FormMultiMotionTest designer
    /// </summary>
    public partial class FormMultiMotion
    {
        private IContainer components = null;
        private FlowLayoutPanel flowLayoutPanelMotionTest;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private Label label5;
        private Label label6;
        private Label label7;
        private Label label8;
        private Label label11;
        private Label label13;
        private Label label14;
        private Label label15;
        private ContextMenuStrip contextMenuStripMotionTest;            //여백의 context menu
        private ToolStripMenuItem menuitemAdd;      //매뉴 : 추가
        private ToolStripMenuItem menuitemRemove;       //매뉴 : 삭제
        private ToolStripMenuItem menuitemRemoveAll;        //매뉴 : 모두 삭제
        private ToolStripSeparator toolStripMenuItem1;      //매뉴 : 구분선1
        private ToolStripMenuItem menuitemSort;     //매뉴 : 정렬
        private ToolStripMenuItem menuitemSortbyID;     //매뉴 : ID별 정렬 
        private ToolStripMenuItem menuitemSortbyName;       //매뉴 : Class Name별 정렬

        private UCMiniMotionTest ucMiniMotionTest1;

        #region [Component Designer Code]
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// InitializeComponent
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMultiMotion));
            this.flowLayoutPanelMotionTest = new System.Windows.Forms.FlowLayoutPanel();
            this.ucMiniMotionTest1 = new MainGUI.UCMiniMotionTest();
            this.contextMenuStripMotionTest = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuitemAdd = new System.Windows.Forms.ToolStripMenuItem();
            this.menuitemRemove = new System.Windows.Forms.ToolStripMenuItem();
            this.menuitemRemoveAll = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.menuitemSort = new System.Windows.Forms.ToolStripMenuItem();
            this.menuitemSortbyID = new System.Windows.Forms.ToolStripMenuItem();
            this.menuitemSortbyName = new System.Windows.Forms.ToolStripMenuItem();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.flowLayoutPanelMotionTest.SuspendLayout();
            this.contextMenuStripMotionTest.SuspendLayout();
            this.SuspendLayout();
            // 
            // flowLayoutPanelMotionTest
            // 
            resources.ApplyResources(this.flowLayoutPanelMotionTest, "flowLayoutPanelMotionTest");
            this.flowLayoutPanelMotionTest.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.flowLayoutPanelMotionTest.Controls.Add(this.ucMiniMotionTest1);
            this.flowLayoutPanelMotionTest.Name = "flowLayoutPanelMotionTest";
            // 
            // ucMiniMotionTest1
            // 
            resources.ApplyResources(this.ucMiniMotionTest1, "ucMiniMotionTest1");
            this.ucMiniMotionTest1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ucMiniMotionTest1.Device = null;
            this.ucMiniMotionTest1.Name = "ucMiniMotionTest1";
            // 
            // contextMenuStripMotionTest
            // 
            this.contextMenuStripMotionTest.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuitemAdd,
            this.menuitemRemove,
            this.menuitemRemoveAll,
            this.toolStripMenuItem1,
            this.menuitemSort});
            this.contextMenuStripMotionTest.Name = "contextMenuStripMotionTest";
            resources.ApplyResources(this.contextMenuStripMotionTest, "contextMenuStripMotionTest");
            this.contextMenuStripMotionTest.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStripMotionTest_Opening);
            // 
            // menuitemAdd
            // 
            this.menuitemAdd.Name = "menuitemAdd";
            resources.ApplyResources(this.menuitemAdd, "menuitemAdd");
            this.menuitemAdd.Click += new System.EventHandler(this.menuitemAdd_Click);
            // 
            // menuitemRemove
            // 
            this.menuitemRemove.Name = "menuitemRemove";
            resources.ApplyResources(this.menuitemRemove, "menuitemRemove");
            this.menuitemRemove.Click += new System.EventHandler(this.menuitemRemove_Click);
            // 
            // menuitemRemoveAll
            // 
            this.menuitemRemoveAll.Name = "menuitemRemoveAll";
            resources.ApplyResources(this.menuitemRemoveAll, "menuitemRemoveAll");
            this.menuitemRemoveAll.Click += new System.EventHandler(this.menuitemRemoveAll_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            resources.ApplyResources(this.toolStripMenuItem1, "toolStripMenuItem1");
            // 
            // menuitemSort
            // 
            this.menuitemSort.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuitemSortbyID,
            this.menuitemSortbyName});
            this.menuitemSort.Name = "menuitemSort";
            resources.ApplyResources(this.menuitemSort, "menuitemSort");
            // 
            // menuitemSortbyID
            // 
            this.menuitemSortbyID.Name = "menuitemSortbyID";
            resources.ApplyResources(this.menuitemSortbyID, "menuitemSortbyID");
            this.menuitemSortbyID.Click += new System.EventHandler(this.menuitemSortbyID_Click);
            // 
            // menuitemSortbyName
            // 
            this.menuitemSortbyName.Name = "menuitemSortbyName";
            resources.ApplyResources(this.menuitemSortbyName, "menuitemSortbyName");
            this.menuitemSortbyName.Click += new System.EventHandler(this.menuitemSortbyName_Click);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.label14.Name = "label14";
            // 
            // label15
            // 
            resources.ApplyResources(this.label15, "label15");
            this.label15.Name = "label15";
            // 
            // FormMultiMotion
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ContextMenuStrip = this.contextMenuStripMotionTest;
            this.Controls.Add(this.label15);
            this.Controls.Add(this.label14);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.flowLayoutPanelMotionTest);
            this.Name = "FormMultiMotion";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.FormMultiMotion_Load);
            this.flowLayoutPanelMotionTest.ResumeLayout(false);
            this.flowLayoutPanelMotionTest.PerformLayout();
            this.contextMenuStripMotionTest.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
