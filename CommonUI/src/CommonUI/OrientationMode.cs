namespace CommonUI
{
    /// <summary>
    /// Screen orientations passed to ITools.SetOrientation, which takes the value as an int.
    /// </summary>
    public static class OrientationMode
    {
        public const int Portrait = 1;
    }
}
