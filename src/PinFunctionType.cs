namespace WindowsFormsApplication_AirSet
{
    /// <summary>
    /// Dimming function codes of the driver, the same codes the profile's dimMod holds.
    /// </summary>
    public enum PinFunctionType
    {
        FunDim1V9 = 9,
        FunDim1V10 = 10,
        FunDimTimeFinale = 11,
        FunDimPWM = 12,
        FunDimTimePercent = 14,
        FunDimTimeMidnight = 15
    }
}
