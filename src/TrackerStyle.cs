namespace ZendaRio.JY.GUI.Slider
{
    /// <summary>
    /// When the tracker is shown: always, only while the mouse is over the slider, or never.
    /// </summary>
    public enum TrackerStyle
    {
        AlwaysShow,
        Hide,
        None
    }
}
