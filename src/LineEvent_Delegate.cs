namespace UCClientUI
{
    /// <summary>
    /// The TAPI line callback (lineInitialize); frmEdit.LineEventHandler has this shape.
    /// </summary>
    public delegate void LineEvent_Delegate(short hDevice, short dwMessage, short dwInstance, short dwParam1, short dwParam2, short dwParam3);
}
