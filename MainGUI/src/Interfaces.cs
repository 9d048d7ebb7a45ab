using NetworkModule;
using System;
using System.Collections.Generic;
using System.Drawing;

namespace MainGUI
{
    public delegate void FieldChangedHandler(object sender, FieldChangedEventArgs e);

    public class FieldChangedEventArgs : EventArgs
    {
    }

    /// <summary>
    /// Contract every device screen fulfils so outside code can drive it: rebuild the device list,
    /// force a data reload, pass device events and deliver the periodic update tick.
    /// </summary>
    public interface IDeviceForm
    {
        /// <summary>
        /// 現在、このデバイスのフォームにユーザーがアクセスできるかどうか。
        /// </summary>
        bool IsVisible { get; }

        /// <summary>
        /// Is the form created of not. 
        /// </summary>
        bool IsAlive { get; }

        /// <summary>
        /// 自分が責任を持った物理デバイスをUIコンポーネントを用いてUIで利用者に操作可能な見た目にする。
        /// 物理デバイスの内容は変えない。デバイスは空白あるいは前に設定されたものをになっている。
        /// </summary>
        void UpdateDeviceList();

        /// <summary>
        /// ターゲットデータを強制的に更新する。レスとと物理デバイスを見て、自身の
        /// 命令した取得した情報からデータを更新する。
        /// 自分の関する物理デバイスのみレスポンスを取得する。
        /// </summary>
        /// <returns>情報取得の命令ができれば、trueを、失敗無ばfalse</returns>
        bool InitializeViewData();

        /// <summary>
        /// 物理デバイスの状態より、データを更新
        /// </summary>
        /// <param name="evt">Event Listener</param>
        void UpdateDataofDevice(ITargetUpdateEvent evt);

        /// <summary>
        /// 外部から定期的にUIデータ更新を促される
        /// </summary>
        /// <param name="sender">event origin</param>
        /// <param name="e">arguments</param>
        void CyclicUpdate_OnUpdateViewData(object sender, EventArgs e);
    }

    public interface IIOControl
    {
        string Text { get; set; }

        bool IsClickable { get; set; }

        /// <summary>
        /// Argument order is the off-state colour first, then the on-state colour.
        /// </summary>
        void SetColor(Color clrOff, Color clrOn);

        void RefreshStatus();

        // for digital type
        bool Value { get; set; }

        // for analog type
        int NumValue { get; set; }
    }

    /// <summary>
    /// A view that locks its motion commands while a drive autotunes.
    /// </summary>
    public interface IAutotuningStateObserver
    {
        void OnAutotuningStateChanged();
    }

    public interface IIOGateSumary
    {
        event EventHandler<DeviceEventArgs> TargetSelected;

        void SelectTarget(IOGate device);

        /// <summary>
        /// The pin number is unsigned 16-bit, so negative pin numbers cannot be passed.
        /// </summary>
        void UpdateIOSettingValue(TARGET_ID target, ushort iPinNo);

        void OnUpdateViewData();
    }

    public interface IIOSettingForm
    {
        void SelectDevice(IOGate device);

        void UpdateViewData();
    }

    /// <summary>
    /// Valid and Updated are read-only here, so only the implementer changes them.
    /// </summary>
    public interface IMultiControl
    {
        bool Valid { get; }

        bool Updated { get; }

        event EventHandler ValueChanged;
    }

    public interface IMultiDevicesForm : IDeviceForm
    {

        List<IDevice> Devices { set; get; }

    }

    public interface ISingleDeviceForm: IDeviceForm
    {

        /// <summary>
        /// 自分が責任を持っているデバイス。
        /// </summary>
        IDevice Device { get; set; }


        /// <summary>
        /// Returns a bool, unlike the Device setter, so callers can learn whether the switch
        /// succeeded.
        /// </summary>
        bool ChangeTargetDevice(IDevice device);

    }
}
