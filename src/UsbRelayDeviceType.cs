namespace PhotoNormClient
{
    /// <summary>
    /// Number of channels of a USB relay board, as the native library reports it.
    /// </summary>
    public enum UsbRelayDeviceType
    {
        OneChannel = 1,
        TwoChannel = 2,
        FourChannel = 4,
        EightChannel = 8
    }
}
