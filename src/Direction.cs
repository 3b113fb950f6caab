namespace ZendaRio.JY.GUI.Slider
{
    /// <summary>
    /// Normal puts Min on the left of a horizontal track and at the bottom of a vertical one;
    /// Reverse mirrors that.
    /// </summary>
    public enum Direction
    {
        Normal,
        Reverse
    }
}
