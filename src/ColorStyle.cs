namespace ZendaRio.JY.GUI.Slider
{
    /// <summary>
    /// How the tracker and the fill are painted: see Painter.
    /// </summary>
    public enum ColorStyle
    {
        Gradient,
        Aqua,
        Solid
    }
}
