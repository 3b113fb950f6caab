using System.Drawing;

namespace ZendaRio.JY.GUI.Slider
{
    /// <summary>
    /// The base of every part of a Slide: it holds the area the part paints in and paints it.
    /// </summary>
    internal abstract class SliderComponent
    {
        protected readonly Slide Slide;

        public RectangleF PaintArea { get; protected set; }

        public SliderComponent(Slide slide)
        {
            this.Slide = slide;
        }

        /// <summary>
        /// Returns what is left of the area once this part has taken its room.
        /// </summary>
        public abstract RectangleF GetPaintAreaExcludeSelf(RectangleF area);

        public void SetPaintArea(RectangleF paintArea)
        {
            DoSetPaintArea(paintArea);
        }

        protected virtual void DoSetPaintArea(RectangleF paintArea)
        {
            PaintArea = paintArea;
        }

        public void Paint(Graphics g)
        {
            DoPaint(g);
        }

        protected abstract void DoPaint(Graphics g);
    }
}
