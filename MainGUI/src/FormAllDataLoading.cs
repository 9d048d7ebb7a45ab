/*
 * Lets the user pick a root folder and pairs each network device with a saved .fpt/.fit file found
 * there. It then checks that each pairing matches its device and starts a load of all checked
 * pairings. RootChangebutton_Click sets the root, then InitComboBoxSetting collects file names
 * with DirFileSearch and fills one list row per device, matching device i to file i.
 * ErrorStatusCheck validates a row and writes the result into both the row and the shared
 * Motion_LoadSaveAllFile selection list. ButtonLoadAll_Click copies the check boxes into that list
 * and then hands the load to Assistance. A timer revalidates a row whenever the list view flags a
 * change.
 */
using NetworkModule;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace MainGUI
{
    /// <summary>
    /// AllDataLoading을 실행시키는 form
    /// </summary>
    public partial class FormAllDataLoading : Form
    {
        NetworkManager m_Network = NetworkManager.Instance;
        Assistance m_Assistance = Assistance.Instance;
        /// <summary>
        /// Shared selection list: entry i belongs to list row i and to network device i, so all
        /// three are built and read in the same order.
        /// </summary>
        Motion_LoadSaveAllFile m_AllDataMng = Motion_LoadSaveAllFile.Instance;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private static NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();

        public FormAllDataLoading()
        {
            InitializeComponent();
        }

        private void FormAllDataLoading_Load(object sender, EventArgs e)
        {
            ComboboxListView1.Items.Clear();

            InitRootSetting();

            // Starts polling for row changes, which timerUpdate_Tick handles.
            timerUpdate.Enabled = true;
        }

        /// <summary>
        /// 갱신을 위한 콤보박스 업데이트 로직, 초기값을 검색한다.
        /// </summary>
        private void timerUpdate_Tick(object sender, EventArgs e)
        {
            // bStatusUpdate is a flag on the list view. Clearing it after the check makes one
            // change trigger one validation rather than one per tick.
            if (ComboboxListView1.bStatusUpdate == true)
            {
                ErrorStatusCheck(ComboboxListView1.iSelectedIndex); // 에러 체크+

                ComboboxListView1.bStatusUpdate = false;
            }
        }

        private void ButtonLoadAll_Click(object sender, EventArgs e)
        {
            int iCnt = 0;
            bool bCheck = false; // 체크가 되어 있지 않으면 로드하지 않음.

            // Walks the selection list but skips indexes that have no matching row.
            for (int i = 0; i < m_AllDataMng.listLoadAllDataSelectFileName.Count; i++)
            {
                // 리스트에서 파일명과 로드할 디바이스를 선택하여 AllDataMng에 적용. 화인 버튼을 누를때 체크리스트 확인
                if (i < ComboboxListView1.Items.Count)
                {
                    if (ComboboxListView1.Items[i].Checked == true)
                    {
                        Motion_LoadSaveAllFile.SELECT_FILE select = m_AllDataMng.listLoadAllDataSelectFileName[i];
                        select.m_bCheck = true;

                        m_AllDataMng.listLoadAllDataSelectFileName[i] = select; // 리스트에 값을 적용시킴
                        // A checked row whose file column reads NULL still stores m_bCheck true
                        // but does not count toward starting the load. If every checked row is
                        // NULL, OnAllDataLoadFile is not called.
                        if (ComboboxListView1.Items[i].SubItems[(int)Column_List.Column_FileList].Text != "NULL")
                        {
                            iCnt++;
                            bCheck = true;
                        }
                    }
                    else
                    {
                        Motion_LoadSaveAllFile.SELECT_FILE select = m_AllDataMng.listLoadAllDataSelectFileName[i];
                        select.m_bCheck = false;
                        m_AllDataMng.listLoadAllDataSelectFileName[i] = select;
                    }
                }
            }

            if (bCheck == true)
            {
                m_Assistance.OnAllDataLoadFile();
            }
        }

        private void InitRootSetting()  
        {
            // Opening the form always starts with an empty root, so the rows stay empty until a
            // folder is chosen.
            m_AllDataMng.strAllDataRoot = "";
            string str = m_AllDataMng.strAllDataRoot;

            textBoxFolderPath.Text = str;
        }

        /// <summary>
        /// 최초 로드 시 콤보박스에 리스트를 컨버팅 및 추가
        /// </summary>
        public void InitComboBoxSetting()
        {
            //콤보박스 리스트를 클리어해준다
            ComboboxListView1.listFolder_In_LoadFile.Clear();
            m_AllDataMng.listLoadAllDataSelectFileName.Clear();

            string ROOT_Path = m_AllDataMng.strAllDataRoot; // 경로를 ROOT 디렉토리로 넣어준다.

            // With a missing or empty root nothing is rebuilt, and the file and selection lists
            // stay cleared.
            if (System.IO.Directory.Exists(ROOT_Path))
            {
                DirFileSearch(ROOT_Path, ComboboxListView1.listFolder_In_LoadFile);

                // Each device gets a row titled with its TargetIDString, with file i in its file
                // column. For example, with found files A and B plus the trailing NULL and four
                // devices, the rows read A, B, NULL and NULL, the last one from the else branch.
                for (int i = 0; i < m_Network.Devices.Count; i++)
                {
                    // 네트워크에 연결된 디바이스를 콤보박스에 추가한다.
                    var select = new Motion_LoadSaveAllFile.SELECT_FILE();

                    string str = m_Network.Devices[i].TargetIDString;

                    ComboboxListView1.lvwComboArgs.SelectedItem = ComboboxListView1.Items.Add(str);
                    if (ComboboxListView1.lvwComboArgs.SelectedItem != null)
                    {
                        if (i < ComboboxListView1.listFolder_In_LoadFile.Count)
                        {
                            select.m_strFileName = ComboboxListView1.listFolder_In_LoadFile[i];
                            select.m_bCheck = false;
                            m_AllDataMng.listLoadAllDataSelectFileName.Add(select);
                            ComboboxListView1.lvwComboArgs.SelectedItem.SubItems.Add(ComboboxListView1.listFolder_In_LoadFile[i]);//파일명 추가
                            // Blank third column, a placeholder for the error text that
                            // ErrorStatusCheck writes.
                            ComboboxListView1.lvwComboArgs.SelectedItem.SubItems.Add(" ");
                        }
                        else
                        {
                            select.m_strFileName = "NULL";
                            select.m_bCheck = false;
                            m_AllDataMng.listLoadAllDataSelectFileName.Add(select);
                            ComboboxListView1.lvwComboArgs.SelectedItem.SubItems.Add("NULL");
                            ComboboxListView1.lvwComboArgs.SelectedItem.SubItems.Add(" ");
                        }

                        // Runs right after the row is added, while lvwComboArgs.SelectedItem still
                        // refers to this row, because ErrorStatusCheck writes its result through
                        // SelectedItem.
                        ErrorStatusCheck(i);
                    }
                }

                ComboBoxStringSetting();
            }
        }

        /// <summary>
        /// 파일 목록 콤보박스에 검색된 파일 리스트를 설정
        /// </summary>
        public void ComboBoxStringSetting()
        {
            // The file column's combo box offers every name DirFileSearch found, including the
            // trailing NULL.
            ComboboxListView1.cboData[(int)Column_List.Column_FileList].Items.Clear();
            ComboboxListView1.cboData[(int)Column_List.Column_FileList].Items.AddRange(ComboboxListView1.listFolder_In_LoadFile.ToArray()); // ToArray() : 배열객체만 잡는다는 뜻
        }

        private void ErrorStatusCheck(int iIndex)
        {
            if (ComboboxListView1.Items.Count < iIndex)
                return;

            // Stored names carry no extension, so .fpt is appended. The file is then opened as a
            // device to compare its ProductID with that of network device iIndex, and the appended
            // name is what gets stored back.
            string strTargetFilePeth = ComboboxListView1.Items[iIndex].SubItems[(int)Column_List.Column_FileList].Text + ".fpt";
            Motion_LoadSaveAllFile.SELECT_FILE select = m_AllDataMng.listLoadAllDataSelectFileName[iIndex];
            select.m_strFileName = strTargetFilePeth;

            IDevice file = m_Network.CreateDeviceFromFile(strTargetFilePeth);
            if (file == null)
            {
                select.m_bCheck = false;
                m_AllDataMng.listLoadAllDataSelectFileName[iIndex] = select;
                ComboboxListView1.lvwComboArgs.SelectedItem.SubItems[(int)Column_List.Column_Error].Text = Properties.Resources.StringText_AllData_ReadFail;
                ComboboxListView1.lvwComboArgs.SelectedItem.Checked = false;
            }
            else
            {
                // A file for a different product unchecks the row and shows the different-ID text.
                // A match clears the error text but leaves the check box as the user set it.
                if (file.ProductID != m_Network.Devices[iIndex].ProductID)
                {
                    // 다른 제품일때는 체크해제
                    select.m_bCheck = false;
                    m_AllDataMng.listLoadAllDataSelectFileName[iIndex] = select;
                    ComboboxListView1.lvwComboArgs.SelectedItem.SubItems[(int)Column_List.Column_Error].Text = Properties.Resources.StringText_AllData_DifferentID;
                    ComboboxListView1.lvwComboArgs.SelectedItem.Checked = false;
                }
                else
                {
                    m_AllDataMng.listLoadAllDataSelectFileName[iIndex] = select;
                    ComboboxListView1.lvwComboArgs.SelectedItem.SubItems[(int)Column_List.Column_Error].Text = "";
                }
            }
        }

        /// <summary>
        /// 폴더 내 fpt, fit 파일 쌍을 검색하며 콤보박스 리스트에 추가.
        /// </summary>
        /// <param name="strPath">폴더경로</param>
        /// <param name="strFileList">검색된 파일명을 추가할 문자열 리스트</param>
        private void DirFileSearch(string strPath, List<string> strFileList)
        {
            // 경로에 폴더를 검색해서 resultDir 문자열 배열 리스트에 넣어준다.
            string[] resultDir = System.IO.Directory.GetDirectories(strPath);
            // Names keep their full path. Stripping the extension below lets an .fpt and an .fit
            // with the same path and base name compare equal.
            string[] resultFPT = System.IO.Directory.GetFiles(strPath, "*.fpt");
            string[] resultFIT = System.IO.Directory.GetFiles(strPath, "*.fit");
            // In name order, as Windows lists them, whatever order the file system gives.
            Array.Sort(resultFPT);

            string strModelIndex = strPath.Substring(strPath.Length - 2, 2);

            for (int i = 0; i < resultFPT.Length; i++)
            {
                resultFPT[i] = resultFPT[i].Replace(".fpt", "");

                for (int a = 0; a < resultFIT.Length; a++)
                {
                    resultFIT[a] = resultFIT[a].Replace(".fit", "");

                    if (resultFPT[i] == resultFIT[a])
                    {
                        // Only pairs whose full path contains ALL_ are kept, so root\ALL_X.fpt
                        // with root\ALL_X.fit adds root\ALL_X.
                        string strSet = "\\ALL_".Replace(@"\", "");
                        if (resultFPT[i].Contains(strSet))
                        {
                            // 풀네임 파일이 있는 경우와 fpt,fit 경로가 동일한 경우
                            strFileList.Add(resultFPT[i]);
                        }
                    }
                }
            }
            // NULL is always appended last, so the list is never empty and offers a no-file
            // choice.
            strFileList.Add("NULL");
        }

        private void RootChangebutton_Click(object sender, EventArgs e)
        {
            // A result of NULL leaves the root and the rows unchanged. Any other string becomes
            // the root, and the rows are rebuilt.
            string strFolderPath = m_Assistance.Dialog_RootSetting();
            // 경로 얻어오는 로직

            if (strFolderPath != "NULL")
            {
                m_AllDataMng.strAllDataRoot = strFolderPath;
                textBoxFolderPath.Text = m_AllDataMng.strAllDataRoot;
                // Rows are cleared here because InitComboBoxSetting clears only the file and
                // selection lists, not the rows themselves.
                ComboboxListView1.Items.Clear();
                InitComboBoxSetting();
            }
        }
    }
}
