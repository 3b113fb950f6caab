/*
 * Vertical tracker; all its painting and sizing come from the Tracker base class.
 */
namespace ZendaRio.JY.GUI.Slider
{
    class VerticalTracker : Tracker
    {

        public VerticalTracker(Slide slide) : base(slide)
        {
        }

        public VerticalTracker(Slide slide, Tracker otherTracker) : base(slide, otherTracker)
        {
        }
    }
}
