namespace MainGUI.Properties {
    /// <summary>
    ///   Класс ресурсов со строгой типизацией для поиска локализованных строк и пр.
    /// </summary>
    // Этот класс создан автоматически классом StronglyTypedResourceBuilder
    // с помощью такого средства, как ResGen или Visual Studio.
    // Чтобы добавить или удалить член, измените файл .ResX и снова запустите ResGen
    // с параметром /str или перестройте свой проект VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   Возвращает кэшированный экземпляр ResourceManager, использованный этим классом.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("MainGUI.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Перезаписывает свойство CurrentUICulture текущего потока для всех
        ///   обращений к ресурсу с помощью этого класса ресурсов со строгой типизацией.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static System.Drawing.Bitmap Arrow_Begin {
            get {
                object obj = ResourceManager.GetObject("Arrow_Begin", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Arrow_End {
            get {
                object obj = ResourceManager.GetObject("Arrow_End", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Arrow_left_small {
            get {
                object obj = ResourceManager.GetObject("Arrow_left_small", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Arrow_right_small {
            get {
                object obj = ResourceManager.GetObject("Arrow_right_small", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap bullet_red {
            get {
                object obj = ResourceManager.GetObject("bullet_red", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap bullet_white {
            get {
                object obj = ResourceManager.GetObject("bullet_white", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap COMPANY_LOGO {
            get {
                object obj = ResourceManager.GetObject("COMPANY_LOGO", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap COMPANY_Logo_Big {
            get {
                object obj = ResourceManager.GetObject("COMPANY_Logo_Big", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Connected {
            get {
                object obj = ResourceManager.GetObject("Connected", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Disconnect {
            get {
                object obj = ResourceManager.GetObject("Disconnect", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap icon_alarmlog {
            get {
                object obj = ResourceManager.GetObject("icon_alarmlog", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap icon_boardlist {
            get {
                object obj = ResourceManager.GetObject("icon_boardlist", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap icon_cmd {
            get {
                object obj = ResourceManager.GetObject("icon_cmd", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap icon_connect {
            get {
                object obj = ResourceManager.GetObject("icon_connect", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap icon_iomonitor {
            get {
                object obj = ResourceManager.GetObject("icon_iomonitor", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap icon_iosetting {
            get {
                object obj = ResourceManager.GetObject("icon_iosetting", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap icon_iosummary {
            get {
                object obj = ResourceManager.GetObject("icon_iosummary", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Icon icon_main {
            get {
                object obj = ResourceManager.GetObject("icon_main", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap icon_motiontest {
            get {
                object obj = ResourceManager.GetObject("icon_motiontest", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap icon_paramlist {
            get {
                object obj = ResourceManager.GetObject("icon_paramlist", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap icon_postable {
            get {
                object obj = ResourceManager.GetObject("icon_postable", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap icon_repeat {
            get {
                object obj = ResourceManager.GetObject("icon_repeat", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap icon_script {
            get {
                object obj = ResourceManager.GetObject("icon_script", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap OperationData_16x16 {
            get {
                object obj = ResourceManager.GetObject("OperationData_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap OperationData_32x32 {
            get {
                object obj = ResourceManager.GetObject("OperationData_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Opportunities_16x16 {
            get {
                object obj = ResourceManager.GetObject("Opportunities_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Opportunities_32x32 {
            get {
                object obj = ResourceManager.GetObject("Opportunities_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap SpeedStatus_16x16 {
            get {
                object obj = ResourceManager.GetObject("SpeedStatus_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap SpeedStatus_32x32 {
            get {
                object obj = ResourceManager.GetObject("SpeedStatus_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap SpeedTest_16x16 {
            get {
                object obj = ResourceManager.GetObject("SpeedTest_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap SpeedTest_32x32 {
            get {
                object obj = ResourceManager.GetObject("SpeedTest_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap STOFF {
            get {
                object obj = ResourceManager.GetObject("STOFF", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap STON {
            get {
                object obj = ResourceManager.GetObject("STON", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string StringFuncMsg_Etc_Error {
            get {
                return ResourceManager.GetString("StringFuncMsg_Etc_Error", resourceCulture);
            }
        }
        
        internal static string StringFuncMsg_FMC_CRCFAILED_ERROR {
            get {
                return ResourceManager.GetString("StringFuncMsg_FMC_CRCFAILED_ERROR", resourceCulture);
            }
        }
        
        internal static string StringFuncMsg_FMC_DISCONNECTED {
            get {
                return ResourceManager.GetString("StringFuncMsg_FMC_DISCONNECTED", resourceCulture);
            }
        }
        
        internal static string StringFuncMsg_FMC_RECVPACKET_ERROR {
            get {
                return ResourceManager.GetString("StringFuncMsg_FMC_RECVPACKET_ERROR", resourceCulture);
            }
        }
        
        internal static string StringFuncMsg_FMC_TIMEOUT_ERROR {
            get {
                return ResourceManager.GetString("StringFuncMsg_FMC_TIMEOUT_ERROR", resourceCulture);
            }
        }
        
        internal static string StringFuncMsg_FMM_INVALID_PORT_NUM {
            get {
                return ResourceManager.GetString("StringFuncMsg_FMM_INVALID_PORT_NUM", resourceCulture);
            }
        }
        
        internal static string StringFuncMsg_FMM_INVALID_SLAVE_NUM {
            get {
                return ResourceManager.GetString("StringFuncMsg_FMM_INVALID_SLAVE_NUM", resourceCulture);
            }
        }
        
        internal static string StringFuncMsg_FMM_NOT_OPEN {
            get {
                return ResourceManager.GetString("StringFuncMsg_FMM_NOT_OPEN", resourceCulture);
            }
        }
        
        internal static string StringFuncMsg_FMM_POSTABLE_ERROR {
            get {
                return ResourceManager.GetString("StringFuncMsg_FMM_POSTABLE_ERROR", resourceCulture);
            }
        }
        
        internal static string StringFuncMsg_FMP_DATAERROR {
            get {
                return ResourceManager.GetString("StringFuncMsg_FMP_DATAERROR", resourceCulture);
            }
        }
        
        internal static string StringFuncMsg_FMP_FRAMETYPEERROR {
            get {
                return ResourceManager.GetString("StringFuncMsg_FMP_FRAMETYPEERROR", resourceCulture);
            }
        }
        
        internal static string StringFuncMsg_FMP_PACKETCRCERROR {
            get {
                return ResourceManager.GetString("StringFuncMsg_FMP_PACKETCRCERROR", resourceCulture);
            }
        }
        
        internal static string StringFuncMsg_FMP_PACKETERROR {
            get {
                return ResourceManager.GetString("StringFuncMsg_FMP_PACKETERROR", resourceCulture);
            }
        }
        
        internal static string StringFuncMsg_FMP_RESETFAIL_SERVO {
            get {
                return ResourceManager.GetString("StringFuncMsg_FMP_RESETFAIL_SERVO", resourceCulture);
            }
        }
        
        internal static string StringFuncMsg_FMP_RESETFAIL_STEP {
            get {
                return ResourceManager.GetString("StringFuncMsg_FMP_RESETFAIL_STEP", resourceCulture);
            }
        }
        
        internal static string StringFuncMsg_FMP_ROMACCESS {
            get {
                return ResourceManager.GetString("StringFuncMsg_FMP_ROMACCESS", resourceCulture);
            }
        }
        
        internal static string StringFuncMsg_FMP_RUNFAIL {
            get {
                return ResourceManager.GetString("StringFuncMsg_FMP_RUNFAIL", resourceCulture);
            }
        }
        
        internal static string StringFuncMsg_FMP_SERVOOFF_FAIL {
            get {
                return ResourceManager.GetString("StringFuncMsg_FMP_SERVOOFF_FAIL", resourceCulture);
            }
        }
        
        internal static string StringFuncMsg_FMP_SERVOONFAIL1 {
            get {
                return ResourceManager.GetString("StringFuncMsg_FMP_SERVOONFAIL1", resourceCulture);
            }
        }
        
        internal static string StringFuncMsg_FMP_SERVOONFAIL2 {
            get {
                return ResourceManager.GetString("StringFuncMsg_FMP_SERVOONFAIL2", resourceCulture);
            }
        }
        
        internal static string StringFuncMsg_FMP_SERVOONFAIL3 {
            get {
                return ResourceManager.GetString("StringFuncMsg_FMP_SERVOONFAIL3", resourceCulture);
            }
        }
        
        internal static string StringFuncMsg_FORMAT {
            get {
                return ResourceManager.GetString("StringFuncMsg_FORMAT", resourceCulture);
            }
        }
        
        internal static string StringFuncMsg_MainMsg_CommandFail {
            get {
                return ResourceManager.GetString("StringFuncMsg_MainMsg_CommandFail", resourceCulture);
            }
        }
        
        internal static string StringFuncMsg_MainMsg_CommunicationError {
            get {
                return ResourceManager.GetString("StringFuncMsg_MainMsg_CommunicationError", resourceCulture);
            }
        }
        
        internal static string StringFuncMsg_MainMsg_EtcError {
            get {
                return ResourceManager.GetString("StringFuncMsg_MainMsg_EtcError", resourceCulture);
            }
        }
        
        internal static string StringFuncMsg_MainMsg_WrongCommand {
            get {
                return ResourceManager.GetString("StringFuncMsg_MainMsg_WrongCommand", resourceCulture);
            }
        }
        
        internal static string StringFuncMsg_Title_CommandFail {
            get {
                return ResourceManager.GetString("StringFuncMsg_Title_CommandFail", resourceCulture);
            }
        }
        
        internal static string StringFuncMsg_Title_CommunicationError {
            get {
                return ResourceManager.GetString("StringFuncMsg_Title_CommunicationError", resourceCulture);
            }
        }
        
        internal static string StringFuncMsg_Title_EtcError {
            get {
                return ResourceManager.GetString("StringFuncMsg_Title_EtcError", resourceCulture);
            }
        }
        
        internal static string StringFuncMsg_Title_WrongCommand {
            get {
                return ResourceManager.GetString("StringFuncMsg_Title_WrongCommand", resourceCulture);
            }
        }
        
        internal static string StringMenu_About {
            get {
                return ResourceManager.GetString("StringMenu_About", resourceCulture);
            }
        }
        
        internal static string StringMessage_AlarmLogs_Question {
            get {
                return ResourceManager.GetString("StringMessage_AlarmLogs_Question", resourceCulture);
            }
        }
        
        internal static string StringMessage_Connect_Broadcast {
            get {
                return ResourceManager.GetString("StringMessage_Connect_Broadcast", resourceCulture);
            }
        }
        
        internal static string StringMessage_ConnectFail {
            get {
                return ResourceManager.GetString("StringMessage_ConnectFail", resourceCulture);
            }
        }
        
        internal static string StringMessage_Disconnected {
            get {
                return ResourceManager.GetString("StringMessage_Disconnected", resourceCulture);
            }
        }
        
        internal static string StringMessage_FuncTest_Target {
            get {
                return ResourceManager.GetString("StringMessage_FuncTest_Target", resourceCulture);
            }
        }
        
        internal static string StringMessage_FuncTest_WrongParam {
            get {
                return ResourceManager.GetString("StringMessage_FuncTest_WrongParam", resourceCulture);
            }
        }
        
        internal static string StringMessage_GeneralConfig_Failed {
            get {
                return ResourceManager.GetString("StringMessage_GeneralConfig_Failed", resourceCulture);
            }
        }
        
        internal static string StringMessage_GeneralConfig_Success {
            get {
                return ResourceManager.GetString("StringMessage_GeneralConfig_Success", resourceCulture);
            }
        }
        
        internal static string StringMessage_IOAlreadyAssigned {
            get {
                return ResourceManager.GetString("StringMessage_IOAlreadyAssigned", resourceCulture);
            }
        }
        
        internal static string StringMessage_IOAssignMap_LoadFile_Failed {
            get {
                return ResourceManager.GetString("StringMessage_IOAssignMap_LoadFile_Failed", resourceCulture);
            }
        }
        
        internal static string StringMessage_IOAssignMap_LoadFile_ReadFail {
            get {
                return ResourceManager.GetString("StringMessage_IOAssignMap_LoadFile_ReadFail", resourceCulture);
            }
        }
        
        internal static string StringMessage_IOAssignMap_LoadFile_WrongType {
            get {
                return ResourceManager.GetString("StringMessage_IOAssignMap_LoadFile_WrongType", resourceCulture);
            }
        }
        
        internal static string StringMessage_IOAssignMap_LoadROM_Failed {
            get {
                return ResourceManager.GetString("StringMessage_IOAssignMap_LoadROM_Failed", resourceCulture);
            }
        }
        
        internal static string StringMessage_IOAssignMap_LoadROM_Question {
            get {
                return ResourceManager.GetString("StringMessage_IOAssignMap_LoadROM_Question", resourceCulture);
            }
        }
        
        internal static string StringMessage_IOAssignMap_SaveFile_Failed {
            get {
                return ResourceManager.GetString("StringMessage_IOAssignMap_SaveFile_Failed", resourceCulture);
            }
        }
        
        internal static string StringMessage_IOAssignMap_SaveFile_Success {
            get {
                return ResourceManager.GetString("StringMessage_IOAssignMap_SaveFile_Success", resourceCulture);
            }
        }
        
        internal static string StringMessage_IOAssignMap_SaveROM_Failed {
            get {
                return ResourceManager.GetString("StringMessage_IOAssignMap_SaveROM_Failed", resourceCulture);
            }
        }
        
        internal static string StringMessage_IOAssignMap_SaveROM_Question {
            get {
                return ResourceManager.GetString("StringMessage_IOAssignMap_SaveROM_Question", resourceCulture);
            }
        }
        
        internal static string StringMessage_IOAssignMap_SaveROM_Success {
            get {
                return ResourceManager.GetString("StringMessage_IOAssignMap_SaveROM_Success", resourceCulture);
            }
        }
        
        internal static string StringMessage_IOAssignMap_SetToDefault_Failed {
            get {
                return ResourceManager.GetString("StringMessage_IOAssignMap_SetToDefault_Failed", resourceCulture);
            }
        }
        
        internal static string StringMessage_IOAssignMap_SetToDefault_Question {
            get {
                return ResourceManager.GetString("StringMessage_IOAssignMap_SetToDefault_Question", resourceCulture);
            }
        }
        
        internal static string StringMessage_IOGate_LoadFile_Failed {
            get {
                return ResourceManager.GetString("StringMessage_IOGate_LoadFile_Failed", resourceCulture);
            }
        }
        
        internal static string StringMessage_IOGate_LoadFile_ReadFail {
            get {
                return ResourceManager.GetString("StringMessage_IOGate_LoadFile_ReadFail", resourceCulture);
            }
        }
        
        internal static string StringMessage_IOGate_LoadFile_WrongType {
            get {
                return ResourceManager.GetString("StringMessage_IOGate_LoadFile_WrongType", resourceCulture);
            }
        }
        
        internal static string StringMessage_IOGate_LoadROM_Failed {
            get {
                return ResourceManager.GetString("StringMessage_IOGate_LoadROM_Failed", resourceCulture);
            }
        }
        
        internal static string StringMessage_IOGate_LoadROM_Question {
            get {
                return ResourceManager.GetString("StringMessage_IOGate_LoadROM_Question", resourceCulture);
            }
        }
        
        internal static string StringMessage_IOGate_SaveFile_Failed {
            get {
                return ResourceManager.GetString("StringMessage_IOGate_SaveFile_Failed", resourceCulture);
            }
        }
        
        internal static string StringMessage_IOGate_SaveFile_Success {
            get {
                return ResourceManager.GetString("StringMessage_IOGate_SaveFile_Success", resourceCulture);
            }
        }
        
        internal static string StringMessage_IOGate_SaveROM_Failed {
            get {
                return ResourceManager.GetString("StringMessage_IOGate_SaveROM_Failed", resourceCulture);
            }
        }
        
        internal static string StringMessage_IOGate_SaveROM_Question {
            get {
                return ResourceManager.GetString("StringMessage_IOGate_SaveROM_Question", resourceCulture);
            }
        }
        
        internal static string StringMessage_IOGate_SaveROM_Success {
            get {
                return ResourceManager.GetString("StringMessage_IOGate_SaveROM_Success", resourceCulture);
            }
        }
        
        internal static string StringMessage_IOGate_SetToDefault_Failed {
            get {
                return ResourceManager.GetString("StringMessage_IOGate_SetToDefault_Failed", resourceCulture);
            }
        }
        
        internal static string StringMessage_IOGate_SetToDefault_Question {
            get {
                return ResourceManager.GetString("StringMessage_IOGate_SetToDefault_Question", resourceCulture);
            }
        }
        
        internal static string StringMessage_OD_LoadFile_Failed {
            get {
                return ResourceManager.GetString("StringMessage_OD_LoadFile_Failed", resourceCulture);
            }
        }
        
        internal static string StringMessage_OD_LoadROM_Failed {
            get {
                return ResourceManager.GetString("StringMessage_OD_LoadROM_Failed", resourceCulture);
            }
        }
        
        internal static string StringMessage_OD_LoadROM_Question {
            get {
                return ResourceManager.GetString("StringMessage_OD_LoadROM_Question", resourceCulture);
            }
        }
        
        internal static string StringMessage_OD_SaveFile_Failed {
            get {
                return ResourceManager.GetString("StringMessage_OD_SaveFile_Failed", resourceCulture);
            }
        }
        
        internal static string StringMessage_OD_SaveFile_Success {
            get {
                return ResourceManager.GetString("StringMessage_OD_SaveFile_Success", resourceCulture);
            }
        }
        
        internal static string StringMessage_Manual_FileMissing {
            get {
                return ResourceManager.GetString("StringMessage_Manual_FileMissing", resourceCulture);
            }
        }
        
        internal static string StringMessage_Option_EthernetProtocol {
            get {
                return ResourceManager.GetString("StringMessage_Option_EthernetProtocol", resourceCulture);
            }
        }
        
        internal static string StringMessage_Param_LoadFile_DiffVersion {
            get {
                return ResourceManager.GetString("StringMessage_Param_LoadFile_DiffVersion", resourceCulture);
            }
        }
        
        internal static string StringMessage_Param_LoadFile_Failed {
            get {
                return ResourceManager.GetString("StringMessage_Param_LoadFile_Failed", resourceCulture);
            }
        }
        
        internal static string StringMessage_Param_LoadFile_ReadFail {
            get {
                return ResourceManager.GetString("StringMessage_Param_LoadFile_ReadFail", resourceCulture);
            }
        }
        
        internal static string StringMessage_Param_LoadFile_WrongType {
            get {
                return ResourceManager.GetString("StringMessage_Param_LoadFile_WrongType", resourceCulture);
            }
        }
        
        internal static string StringMessage_Param_LoadROM_Failed {
            get {
                return ResourceManager.GetString("StringMessage_Param_LoadROM_Failed", resourceCulture);
            }
        }
        
        internal static string StringMessage_Param_LoadROM_Question {
            get {
                return ResourceManager.GetString("StringMessage_Param_LoadROM_Question", resourceCulture);
            }
        }
        
        internal static string StringMessage_Param_SaveFile_Failed {
            get {
                return ResourceManager.GetString("StringMessage_Param_SaveFile_Failed", resourceCulture);
            }
        }
        
        internal static string StringMessage_Param_SaveFile_Success {
            get {
                return ResourceManager.GetString("StringMessage_Param_SaveFile_Success", resourceCulture);
            }
        }
        
        internal static string StringMessage_Param_SaveROM_Failed {
            get {
                return ResourceManager.GetString("StringMessage_Param_SaveROM_Failed", resourceCulture);
            }
        }
        
        internal static string StringMessage_Param_SaveROM_Question {
            get {
                return ResourceManager.GetString("StringMessage_Param_SaveROM_Question", resourceCulture);
            }
        }
        
        internal static string StringMessage_Param_SaveROM_Success {
            get {
                return ResourceManager.GetString("StringMessage_Param_SaveROM_Success", resourceCulture);
            }
        }
        
        internal static string StringMessage_Param_SetToDefault_Failed {
            get {
                return ResourceManager.GetString("StringMessage_Param_SetToDefault_Failed", resourceCulture);
            }
        }
        
        internal static string StringMessage_Param_SetToDefault_Question {
            get {
                return ResourceManager.GetString("StringMessage_Param_SetToDefault_Question", resourceCulture);
            }
        }
        
        internal static string StringMessage_PT_ClearAll_Question {
            get {
                return ResourceManager.GetString("StringMessage_PT_ClearAll_Question", resourceCulture);
            }
        }
        
        internal static string StringMessage_PT_LoadFile_Failed {
            get {
                return ResourceManager.GetString("StringMessage_PT_LoadFile_Failed", resourceCulture);
            }
        }
        
        internal static string StringMessage_PT_LoadFile_ReadFail {
            get {
                return ResourceManager.GetString("StringMessage_PT_LoadFile_ReadFail", resourceCulture);
            }
        }
        
        internal static string StringMessage_PT_LoadFile_WrongType {
            get {
                return ResourceManager.GetString("StringMessage_PT_LoadFile_WrongType", resourceCulture);
            }
        }
        
        internal static string StringMessage_PT_LoadROM_Failed {
            get {
                return ResourceManager.GetString("StringMessage_PT_LoadROM_Failed", resourceCulture);
            }
        }
        
        internal static string StringMessage_PT_LoadROM_Question {
            get {
                return ResourceManager.GetString("StringMessage_PT_LoadROM_Question", resourceCulture);
            }
        }
        
        internal static string StringMessage_PT_SaveFile_Failed {
            get {
                return ResourceManager.GetString("StringMessage_PT_SaveFile_Failed", resourceCulture);
            }
        }
        
        internal static string StringMessage_PT_SaveFile_Success {
            get {
                return ResourceManager.GetString("StringMessage_PT_SaveFile_Success", resourceCulture);
            }
        }
        
        internal static string StringMessage_PT_SaveROM_Failed {
            get {
                return ResourceManager.GetString("StringMessage_PT_SaveROM_Failed", resourceCulture);
            }
        }
        
        internal static string StringMessage_PT_SaveROM_Question {
            get {
                return ResourceManager.GetString("StringMessage_PT_SaveROM_Question", resourceCulture);
            }
        }
        
        internal static string StringMessage_PT_SaveROM_Success {
            get {
                return ResourceManager.GetString("StringMessage_PT_SaveROM_Success", resourceCulture);
            }
        }
        
        internal static string StringMessage_VoltageCalib_VoltageOutOfRange {
            get {
                return ResourceManager.GetString("StringMessage_VoltageCalib_VoltageOutOfRange", resourceCulture);
            }
        }
        
        internal static string StringMessageTitle_AlarmLogs {
            get {
                return ResourceManager.GetString("StringMessageTitle_AlarmLogs", resourceCulture);
            }
        }
        
        internal static string StringMessageTitle_Connect {
            get {
                return ResourceManager.GetString("StringMessageTitle_Connect", resourceCulture);
            }
        }
        
        internal static string StringMessageTitle_FuncTest {
            get {
                return ResourceManager.GetString("StringMessageTitle_FuncTest", resourceCulture);
            }
        }
        
        internal static string StringMessageTitle_IDSetting {
            get {
                return ResourceManager.GetString("StringMessageTitle_IDSetting", resourceCulture);
            }
        }
        
        internal static string StringMessageTitle_IOAssignMap_LoadFile {
            get {
                return ResourceManager.GetString("StringMessageTitle_IOAssignMap_LoadFile", resourceCulture);
            }
        }
        
        internal static string StringMessageTitle_IOAssignMap_LoadROM {
            get {
                return ResourceManager.GetString("StringMessageTitle_IOAssignMap_LoadROM", resourceCulture);
            }
        }
        
        internal static string StringMessageTitle_IOAssignMap_SaveFile {
            get {
                return ResourceManager.GetString("StringMessageTitle_IOAssignMap_SaveFile", resourceCulture);
            }
        }
        
        internal static string StringMessageTitle_IOAssignMap_SaveROM {
            get {
                return ResourceManager.GetString("StringMessageTitle_IOAssignMap_SaveROM", resourceCulture);
            }
        }
        
        internal static string StringMessageTitle_IOAssignMap_SetToDefault {
            get {
                return ResourceManager.GetString("StringMessageTitle_IOAssignMap_SetToDefault", resourceCulture);
            }
        }
        
        internal static string StringMessageTitle_IOGate_LoadFile {
            get {
                return ResourceManager.GetString("StringMessageTitle_IOGate_LoadFile", resourceCulture);
            }
        }
        
        internal static string StringMessageTitle_IOGate_LoadROM {
            get {
                return ResourceManager.GetString("StringMessageTitle_IOGate_LoadROM", resourceCulture);
            }
        }
        
        internal static string StringMessageTitle_IOGate_SaveFile {
            get {
                return ResourceManager.GetString("StringMessageTitle_IOGate_SaveFile", resourceCulture);
            }
        }
        
        internal static string StringMessageTitle_IOGate_SaveROM {
            get {
                return ResourceManager.GetString("StringMessageTitle_IOGate_SaveROM", resourceCulture);
            }
        }
        
        internal static string StringMessageTitle_IOGate_SetToDefault {
            get {
                return ResourceManager.GetString("StringMessageTitle_IOGate_SetToDefault", resourceCulture);
            }
        }
        
        internal static string StringMessageTitle_IPConfig {
            get {
                return ResourceManager.GetString("StringMessageTitle_IPConfig", resourceCulture);
            }
        }
        
        internal static string StringMessageTitle_OD_LoadFile {
            get {
                return ResourceManager.GetString("StringMessageTitle_OD_LoadFile", resourceCulture);
            }
        }
        
        internal static string StringMessageTitle_OD_LoadROM {
            get {
                return ResourceManager.GetString("StringMessageTitle_OD_LoadROM", resourceCulture);
            }
        }
        
        internal static string StringMessageTitle_OD_SaveFile {
            get {
                return ResourceManager.GetString("StringMessageTitle_OD_SaveFile", resourceCulture);
            }
        }
        
        internal static string StringMessageTitle_Manual {
            get {
                return ResourceManager.GetString("StringMessageTitle_Manual", resourceCulture);
            }
        }
        
        internal static string StringMessageTitle_Option {
            get {
                return ResourceManager.GetString("StringMessageTitle_Option", resourceCulture);
            }
        }
        
        internal static string StringMessageTitle_Param_LoadFile {
            get {
                return ResourceManager.GetString("StringMessageTitle_Param_LoadFile", resourceCulture);
            }
        }
        
        internal static string StringMessageTitle_Param_LoadROM {
            get {
                return ResourceManager.GetString("StringMessageTitle_Param_LoadROM", resourceCulture);
            }
        }
        
        internal static string StringMessageTitle_Param_SaveFile {
            get {
                return ResourceManager.GetString("StringMessageTitle_Param_SaveFile", resourceCulture);
            }
        }
        
        internal static string StringMessageTitle_Param_SaveROM {
            get {
                return ResourceManager.GetString("StringMessageTitle_Param_SaveROM", resourceCulture);
            }
        }
        
        internal static string StringMessageTitle_Param_SetToDefault {
            get {
                return ResourceManager.GetString("StringMessageTitle_Param_SetToDefault", resourceCulture);
            }
        }
        
        internal static string StringMessageTitle_PT_ClearAll {
            get {
                return ResourceManager.GetString("StringMessageTitle_PT_ClearAll", resourceCulture);
            }
        }
        
        internal static string StringMessageTitle_PT_LoadFile {
            get {
                return ResourceManager.GetString("StringMessageTitle_PT_LoadFile", resourceCulture);
            }
        }
        
        internal static string StringMessageTitle_PT_LoadROM {
            get {
                return ResourceManager.GetString("StringMessageTitle_PT_LoadROM", resourceCulture);
            }
        }
        
        internal static string StringMessageTitle_PT_SaveFile {
            get {
                return ResourceManager.GetString("StringMessageTitle_PT_SaveFile", resourceCulture);
            }
        }
        
        internal static string StringMessageTitle_PT_SaveROM {
            get {
                return ResourceManager.GetString("StringMessageTitle_PT_SaveROM", resourceCulture);
            }
        }
        
        internal static string StringMessageTitle_VoltageCalib {
            get {
                return ResourceManager.GetString("StringMessageTitle_VoltageCalib", resourceCulture);
            }
        }
        
        internal static string StringText_AlarmLog_Column0 {
            get {
                return ResourceManager.GetString("StringText_AlarmLog_Column0", resourceCulture);
            }
        }
        
        internal static string StringText_AlarmLog_Column1 {
            get {
                return ResourceManager.GetString("StringText_AlarmLog_Column1", resourceCulture);
            }
        }
        
        internal static string StringText_AllData_DifferentID {
            get {
                return ResourceManager.GetString("StringText_AllData_DifferentID", resourceCulture);
            }
        }
        
        internal static string StringText_AllData_ReadFail {
            get {
                return ResourceManager.GetString("StringText_AllData_ReadFail", resourceCulture);
            }
        }
        
        internal static string StringText_Autotuning_CloseAndAgain {
            get {
                return ResourceManager.GetString("StringText_Autotuning_CloseAndAgain", resourceCulture);
            }
        }
        
        internal static string StringText_Autotuning_MotionNotAvailable {
            get {
                return ResourceManager.GetString("StringText_Autotuning_MotionNotAvailable", resourceCulture);
            }
        }
        
        internal static string StringText_BoardList_MotorDBFile {
            get {
                return ResourceManager.GetString("StringText_BoardList_MotorDBFile", resourceCulture);
            }
        }
        
        internal static string StringText_Connect_Connected {
            get {
                return ResourceManager.GetString("StringText_Connect_Connected", resourceCulture);
            }
        }
        
        internal static string StringText_Connect_Disconnected {
            get {
                return ResourceManager.GetString("StringText_Connect_Disconnected", resourceCulture);
            }
        }
        
        internal static string StringText_Connect_Duplicated {
            get {
                return ResourceManager.GetString("StringText_Connect_Duplicated", resourceCulture);
            }
        }
        
        internal static string StringText_Connect_NotSupport {
            get {
                return ResourceManager.GetString("StringText_Connect_NotSupport", resourceCulture);
            }
        }
        
        internal static string StringText_Connect_PE_BroadCastScan {
            get {
                return ResourceManager.GetString("StringText_Connect_PE_BroadCastScan", resourceCulture);
            }
        }
        
        internal static string StringText_Connect_PE_IPAddressScan {
            get {
                return ResourceManager.GetString("StringText_Connect_PE_IPAddressScan", resourceCulture);
            }
        }
        
        internal static string StringText_FileLoad_OperationData {
            get {
                return ResourceManager.GetString("StringText_FileLoad_OperationData", resourceCulture);
            }
        }
        
        internal static string StringText_FileOpen_Any {
            get {
                return ResourceManager.GetString("StringText_FileOpen_Any", resourceCulture);
            }
        }
        
        internal static string StringText_FileOpen_IOAssignMap {
            get {
                return ResourceManager.GetString("StringText_FileOpen_IOAssignMap", resourceCulture);
            }
        }
        
        internal static string StringText_FileOpen_IOGate {
            get {
                return ResourceManager.GetString("StringText_FileOpen_IOGate", resourceCulture);
            }
        }
        
        internal static string StringText_FileOpen_OperationData {
            get {
                return ResourceManager.GetString("StringText_FileOpen_OperationData", resourceCulture);
            }
        }
        
        internal static string StringText_FileOpen_Parameter {
            get {
                return ResourceManager.GetString("StringText_FileOpen_Parameter", resourceCulture);
            }
        }
        
        internal static string StringText_FileOpen_PositionTable {
            get {
                return ResourceManager.GetString("StringText_FileOpen_PositionTable", resourceCulture);
            }
        }
        
        internal static string StringText_FileSave_IOAssignMap {
            get {
                return ResourceManager.GetString("StringText_FileSave_IOAssignMap", resourceCulture);
            }
        }
        
        internal static string StringText_FileSave_IOGate {
            get {
                return ResourceManager.GetString("StringText_FileSave_IOGate", resourceCulture);
            }
        }
        
        internal static string StringText_FileSave_OperationData {
            get {
                return ResourceManager.GetString("StringText_FileSave_OperationData", resourceCulture);
            }
        }
        
        internal static string StringText_FileSave_Parameter {
            get {
                return ResourceManager.GetString("StringText_FileSave_Parameter", resourceCulture);
            }
        }
        
        internal static string StringText_FileSave_PositionTable {
            get {
                return ResourceManager.GetString("StringText_FileSave_PositionTable", resourceCulture);
            }
        }
        
        internal static string StringText_IOGate_Input_Action1 {
            get {
                return ResourceManager.GetString("StringText_IOGate_Input_Action1", resourceCulture);
            }
        }
        
        internal static string StringText_IOGate_Input_Action2 {
            get {
                return ResourceManager.GetString("StringText_IOGate_Input_Action2", resourceCulture);
            }
        }
        
        internal static string StringText_IOGate_InputLatched {
            get {
                return ResourceManager.GetString("StringText_IOGate_InputLatched", resourceCulture);
            }
        }
        
        internal static string StringText_IOGate_Output_Action1 {
            get {
                return ResourceManager.GetString("StringText_IOGate_Output_Action1", resourceCulture);
            }
        }
        
        internal static string StringText_IOGate_Output_Action2 {
            get {
                return ResourceManager.GetString("StringText_IOGate_Output_Action2", resourceCulture);
            }
        }
        
        internal static string StringText_IOGate_Output_Action3 {
            get {
                return ResourceManager.GetString("StringText_IOGate_Output_Action3", resourceCulture);
            }
        }
        
        internal static string StringText_IOGate_Trigger_Start {
            get {
                return ResourceManager.GetString("StringText_IOGate_Trigger_Start", resourceCulture);
            }
        }
        
        internal static string StringText_IOGate_Trigger_Stop {
            get {
                return ResourceManager.GetString("StringText_IOGate_Trigger_Stop", resourceCulture);
            }
        }
        
        internal static string StringText_IOGateModule_AD {
            get {
                return ResourceManager.GetString("StringText_IOGateModule_AD", resourceCulture);
            }
        }
        
        internal static string StringText_IOGateModule_AD_Long {
            get {
                return ResourceManager.GetString("StringText_IOGateModule_AD_Long", resourceCulture);
            }
        }
        
        internal static string StringText_IOGateModule_Apply {
            get {
                return ResourceManager.GetString("StringText_IOGateModule_Apply", resourceCulture);
            }
        }
        
        internal static string StringText_IOGateModule_BiDir {
            get {
                return ResourceManager.GetString("StringText_IOGateModule_BiDir", resourceCulture);
            }
        }
        
        internal static string StringText_IOGateModule_BiDir_Long {
            get {
                return ResourceManager.GetString("StringText_IOGateModule_BiDir_Long", resourceCulture);
            }
        }
        
        internal static string StringText_IOGateModule_Counter {
            get {
                return ResourceManager.GetString("StringText_IOGateModule_Counter", resourceCulture);
            }
        }
        
        internal static string StringText_IOGateModule_Counter_Long {
            get {
                return ResourceManager.GetString("StringText_IOGateModule_Counter_Long", resourceCulture);
            }
        }
        
        internal static string StringText_IOGateModule_DA {
            get {
                return ResourceManager.GetString("StringText_IOGateModule_DA", resourceCulture);
            }
        }
        
        internal static string StringText_IOGateModule_DA_Long {
            get {
                return ResourceManager.GetString("StringText_IOGateModule_DA_Long", resourceCulture);
            }
        }
        
        internal static string StringText_IOGateModule_Disable {
            get {
                return ResourceManager.GetString("StringText_IOGateModule_Disable", resourceCulture);
            }
        }
        
        internal static string StringText_IOGateModule_Enable {
            get {
                return ResourceManager.GetString("StringText_IOGateModule_Enable", resourceCulture);
            }
        }
        
        internal static string StringText_IOGateModule_InOut {
            get {
                return ResourceManager.GetString("StringText_IOGateModule_InOut", resourceCulture);
            }
        }
        
        internal static string StringText_IOGateModule_InOut_Long {
            get {
                return ResourceManager.GetString("StringText_IOGateModule_InOut_Long", resourceCulture);
            }
        }
        
        internal static string StringText_IOGateModule_Input {
            get {
                return ResourceManager.GetString("StringText_IOGateModule_Input", resourceCulture);
            }
        }
        
        internal static string StringText_IOGateModule_Input_Long {
            get {
                return ResourceManager.GetString("StringText_IOGateModule_Input_Long", resourceCulture);
            }
        }
        
        internal static string StringText_IOGateModule_Output {
            get {
                return ResourceManager.GetString("StringText_IOGateModule_Output", resourceCulture);
            }
        }
        
        internal static string StringText_IOGateModule_Output_Long {
            get {
                return ResourceManager.GetString("StringText_IOGateModule_Output_Long", resourceCulture);
            }
        }
        
        internal static string StringText_IOLevel_HighActive {
            get {
                return ResourceManager.GetString("StringText_IOLevel_HighActive", resourceCulture);
            }
        }
        
        internal static string StringText_IOLevel_LowActive {
            get {
                return ResourceManager.GetString("StringText_IOLevel_LowActive", resourceCulture);
            }
        }
        
        internal static string StringText_IOSetting_None {
            get {
                return ResourceManager.GetString("StringText_IOSetting_None", resourceCulture);
            }
        }
        
        internal static string StringText_IPRange_ScanStop {
            get {
                return ResourceManager.GetString("StringText_IPRange_ScanStop", resourceCulture);
            }
        }
        
        internal static string StringText_Jog {
            get {
                return ResourceManager.GetString("StringText_Jog", resourceCulture);
            }
        }
        
        internal static string StringText_MotionTest_STOFF {
            get {
                return ResourceManager.GetString("StringText_MotionTest_STOFF", resourceCulture);
            }
        }
        
        internal static string StringText_MotionTest_STON {
            get {
                return ResourceManager.GetString("StringText_MotionTest_STON", resourceCulture);
            }
        }
        
        internal static string StringText_MotionTest_SVOFF {
            get {
                return ResourceManager.GetString("StringText_MotionTest_SVOFF", resourceCulture);
            }
        }
        
        internal static string StringText_MotionTest_SVON {
            get {
                return ResourceManager.GetString("StringText_MotionTest_SVON", resourceCulture);
            }
        }
        
        internal static string StringText_PosTable_NEXT {
            get {
                return ResourceManager.GetString("StringText_PosTable_NEXT", resourceCulture);
            }
        }
        
        internal static string StringText_PosTable_RUN {
            get {
                return ResourceManager.GetString("StringText_PosTable_RUN", resourceCulture);
            }
        }
        
        internal static string StringText_Target_Disconnected {
            get {
                return ResourceManager.GetString("StringText_Target_Disconnected", resourceCulture);
            }
        }
        
        internal static string StringText_Target_NotSelected {
            get {
                return ResourceManager.GetString("StringText_Target_NotSelected", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на (Значок типа Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap SVOFF {
            get {
                object obj = ResourceManager.GetObject("SVOFF", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на (Значок типа Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap SVON {
            get {
                object obj = ResourceManager.GetObject("SVON", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
