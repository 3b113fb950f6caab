/*
 * Horizontal tracker; all its painting and sizing come from the Tracker base class.
 */
namespace ZendaRio.JY.GUI.Slider
{
    class HorizontalTracker : Tracker
    {
        public HorizontalTracker(Slide slide) : base(slide)
        {
        }

        public HorizontalTracker(Slide slide, Tracker otherTracker) : base(slide, otherTracker)
        {
        }
    }
}
