/*
 * Lets the user pick a folder of saved all-data files, pair each file with a device on the
 * network, and then load them all. Picking a folder runs InitComboBoxSetting, which scans the
 * folder through DirFileSearch, adds one list row per network device and checks each pairing with
 * ErrorStatusCheck. Row i of the list view, entry i of listLoadAllDataSelectFileName and
 * m_Network.Devices[i] refer to the same device, so the three must stay in the same order. The
 * timer re-checks a row whenever bStatusUpdate is raised. ButtonLoadAll copies the check marks
 * into the shared selection list and starts the load.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using NLog;
using NetworkModule;
using MainGUI.Properties;

namespace MainGUI
{
    public partial class FormAllDataLoading : Form
    {
        private static Logger logger = LogManager.GetCurrentClassLogger();
        private NetworkModule.NetworkManager m_Network = NetworkModule.NetworkManager.Instance;
        private Assistance m_Assistance = Assistance.Instance;
        /// <summary>
        /// m_AllDataMng carries the chosen root folder and the per-device file selections to the
        /// load step.
        /// </summary>
        private Motion_LoadSaveAllFile m_AllDataMng = Motion_LoadSaveAllFile.Instance;

        public FormAllDataLoading()
        {
            InitializeComponent();
        }

        private void FormAllDataLoading_Load(object sender, EventArgs e)
        {
            ComboboxListView1.Items.Clear();
            // The root is reset on every load, so the list stays empty until a folder is chosen
            // with RootChangebutton.
            InitRootSetting();
            timerUpdate.Enabled = true;
        }

        private void timerUpdate_Tick(object sender, EventArgs e)
        {
            // The flag is cleared right after the check, so one raised flag leads to one
            // ErrorStatusCheck call on iSelectedIndex.
            if( ComboboxListView1.bStatusUpdate == true)
            {
                ErrorStatusCheck(ComboboxListView1.iSelectedIndex);
                ComboboxListView1.bStatusUpdate = false;
            }
        }

        private void ButtonLoadAll_Click(object sender, EventArgs e)
        {
            int cnt = 0;
            bool bRealchk = false;
            // Only rows that exist in both the file selection list and the list view are
            // considered. An unchecked row has its m_bCheck value cleared.
            for (int i = 0; i < m_AllDataMng.listLoadAllDataSelectFileName.Count; i++)
            {
                // The bound on Items.Count stops the loop from reading rows that do not exist when
                // the selection list is longer than the list view.
                if (i < ComboboxListView1.Items.Count)
                {
                    if (ComboboxListView1.Items[i].Checked == true)
                    {
                        Motion_LoadSaveAllFile.SELECT_FILE select_File = m_AllDataMng.listLoadAllDataSelectFileName[i];
                        // The entry is copied out, changed and stored back, so the list holds the
                        // new flag even if SELECT_FILE is a value type.
                        select_File.m_bCheck = true;
                        m_AllDataMng.listLoadAllDataSelectFileName[i] = select_File;
                        // A checked row paired with the "NULL" placeholder is still marked
                        // checked, but it does not count as a real file to load.
                        if (ComboboxListView1.Items[i].SubItems[1].Text != "NULL")
                        {
                            cnt++;
                            bRealchk = true;
                        }
                    }
                    else
                    {
                        Motion_LoadSaveAllFile.SELECT_FILE select_File = m_AllDataMng.listLoadAllDataSelectFileName[i];
                        select_File.m_bCheck = false;
                        m_AllDataMng.listLoadAllDataSelectFileName[i] = select_File;
                    }
                }
            }
            if (bRealchk == true)
            {
                // The load runs only when at least one checked row names a real file; for example,
                // two checked rows that both show "NULL" start nothing.
                m_Assistance.OnAllDataLoadFile();
            }
        }

        private void InitRootSetting()
        {
            // Directory.Exists returns false for an empty path, so InitComboBoxSetting finds
            // nothing until a root is set.
            m_AllDataMng.strAllDataRoot = "";
            string strTextbox = m_AllDataMng.strAllDataRoot;
            textBoxFolderPath.Text = strTextbox;
        }

        public void InitComboBoxSetting()
        {
            // Both lists are rebuilt from scratch so that their indexes line up again with the
            // order of the network devices.
            ComboboxListView1.listFolder_In_LoadFile.Clear();
            m_AllDataMng.listLoadAllDataSelectFileName.Clear();
            string strTextbox = m_AllDataMng.strAllDataRoot;

            if (System.IO.Directory.Exists(strTextbox) == true)
            {
                DirFileSearch(strTextbox, ComboboxListView1.listFolder_In_LoadFile);

                {
                    string strinput;
                    // There is one row per network device. With devices [A, B] and found files
                    // [F1, "NULL"], A is paired with F1 and B with "NULL".
                    for (int iCnt = 0; iCnt < m_Network.Devices.Count; iCnt++)
                    {
                        Motion_LoadSaveAllFile.SELECT_FILE select_File = new Motion_LoadSaveAllFile.SELECT_FILE();
                        strinput = m_Network.Devices[iCnt].TargetIDString;
                        // SelectedItem is pointed at the new row because ErrorStatusCheck writes
                        // its status text and check state through SelectedItem.
                        ComboboxListView1.lvwComboArgs.SelectedItem = ComboboxListView1.Items.Add(strinput);
                        if (ComboboxListView1.lvwComboArgs.SelectedItem != null)
                        {
                            // Devices beyond the end of the found-file list fall back to the
                            // "NULL" placeholder.
                            if (iCnt < ComboboxListView1.listFolder_In_LoadFile.Count)
                            {
                                select_File.m_strFileName = ComboboxListView1.listFolder_In_LoadFile[iCnt];
                                select_File.m_bCheck = false;
                                m_AllDataMng.listLoadAllDataSelectFileName.Add(select_File);
                                ComboboxListView1.lvwComboArgs.SelectedItem.SubItems.Add(ComboboxListView1.listFolder_In_LoadFile[iCnt]);
                                // The third column holds the status text that ErrorStatusCheck
                                // fills in.
                                ComboboxListView1.lvwComboArgs.SelectedItem.SubItems.Add(" ");
                            }
                            else
                            {
                                select_File.m_strFileName = "NULL";
                                select_File.m_bCheck = false;
                                m_AllDataMng.listLoadAllDataSelectFileName.Add(select_File);
                                ComboboxListView1.lvwComboArgs.SelectedItem.SubItems.Add("NULL");
                                ComboboxListView1.lvwComboArgs.SelectedItem.SubItems.Add(" ");
                            }
                            ErrorStatusCheck(iCnt);
                        }
                    }
                }
                // The combo box for column 1 offers the same candidate names, "NULL" included.
                ComboBoxStringSetting();
            }
        }

        public void ComboBoxStringSetting()
        {
            ComboboxListView1.cboData[1].Items.Clear();
            ComboboxListView1.cboData[1].Items.AddRange(ComboboxListView1.listFolder_In_LoadFile.ToArray());
        }

        private void ErrorStatusCheck(int iIndex)
        {
            if (ComboboxListView1.Items.Count >= iIndex)
            {
                // The found names had ".fpt" stripped, so it is added back here to rebuild the
                // file path. Every branch below stores this full name in m_strFileName.
                string FileName = ComboboxListView1.Items[iIndex].SubItems[1].Text + ".fpt";
                Motion_LoadSaveAllFile.SELECT_FILE select_File = m_AllDataMng.listLoadAllDataSelectFileName[iIndex];
                select_File.m_strFileName = FileName;
                // The file is turned into a device only to read its ProductID for the comparison
                // below.
                IDevice curFile = m_Network.CreateDeviceFromFile(FileName);
                // An unreadable file marks the row with the read-fail text and unchecks it.
                if (curFile == null)
                {
                    select_File.m_bCheck = false;
                    m_AllDataMng.listLoadAllDataSelectFileName[iIndex] = select_File;
                    ComboboxListView1.lvwComboArgs.SelectedItem.SubItems[2].Text = Resources.StringText_AllData_ReadFail;
                    ComboboxListView1.lvwComboArgs.SelectedItem.Checked = false;
                    return;
                }
                else
                if (curFile.ProductID != m_Network.Devices[iIndex].ProductID)
                {
                    // A file saved from a different product than the device at the same index is
                    // rejected in the same way, with the different-ID text.
                    select_File.m_bCheck = false;
                    m_AllDataMng.listLoadAllDataSelectFileName[iIndex] = select_File;
                    ComboboxListView1.lvwComboArgs.SelectedItem.SubItems[2].Text = Resources.StringText_AllData_DifferentID;
                    ComboboxListView1.lvwComboArgs.SelectedItem.Checked = false;
                    return;
                }
                else
                {
                    // A matching file keeps its current check state and clears the status text.
                    m_AllDataMng.listLoadAllDataSelectFileName[iIndex] = select_File;
                    ComboboxListView1.lvwComboArgs.SelectedItem.SubItems[2].Text = "";
                }
            }
        }

        private void DirFileSearch(string strPath, List<string> strFileList)
        {
            // Only files directly in strPath are matched; these GetFiles calls do not search
            // subfolders.
            string[] dirs = System.IO.Directory.GetDirectories(strPath);
            string[] files = System.IO.Directory.GetFiles(strPath, "*.fpt");
            string[] file_feature = System.IO.Directory.GetFiles(strPath, "*.fit");

            string strFilename;
            strFilename = strPath.Substring(strPath.Length - 2, 2);

            for (int i = 0; i < files.Length; i++)
            {
                // Paths are compared without their extension, so a .fpt file qualifies only when a
                // .fit file with the same path sits next to it, for example ALL_X.fpt beside
                // ALL_X.fit.
                files[i] = files[i].Replace(".fpt", "");
                for (int j = 0; j < file_feature.Length; j++)
                {
                    file_feature[j] = file_feature[j].Replace(".fit", "");
                    if (files[i] == file_feature[j])
                    {
                        // Once the backslash is removed, the search text is ALL_, so only paths
                        // that contain ALL_ are listed.
                        string str_delete = "\\ALL_";
                        str_delete = str_delete.Replace("\\", "");
                        if (files[i].Contains(str_delete) == true)
                        {
                            strFileList.Add(files[i]);
                        }
                    }
                }
            }
            // "NULL" is always appended last, so the list is never empty and always offers a
            // no-file choice.
            strFileList.Add("NULL");
        }

        private void RootChangebutton_Click(object sender, EventArgs e)
        {
            // When the dialog returns "NULL", the root and the list are left unchanged.
            string strFolderPath = m_Assistance.Dialog_RootSetting();
            if (strFolderPath != "NULL")
            {
                m_AllDataMng.strAllDataRoot = strFolderPath;
                textBoxFolderPath.Text = m_AllDataMng.strAllDataRoot;
                // Rows are cleared here because InitComboBoxSetting adds rows without removing the
                // old ones.
                ComboboxListView1.Items.Clear();
                InitComboBoxSetting();
            }
        }
    }
}
