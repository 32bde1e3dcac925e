// Stand-in for the vendor's scroll axis (Syncfusion.GridCommon.ScrollAxis.ScrollAxisBase): the
// list's lines, their total extent and which of them the viewport shows.
using System.Collections.Generic;

namespace Syncfusion.GridCommon.ScrollAxis
{
    public class ScrollAxisBase
    {
        internal List<double> LineStarts { get; } = new List<double>();

        internal List<double> LineSizes { get; } = new List<double>();

        public double TotalExtent { get; internal set; }

        public int ScrollLineIndex { get; internal set; }

        public int LastBodyVisibleLineIndex { get; internal set; }

        internal void UpdateVisibleLines(double offset, double viewport)
        {
            ScrollLineIndex = 0;
            LastBodyVisibleLineIndex = LineStarts.Count - 1;
            for (int line = 0; line < LineStarts.Count; line++)
            {
                if (LineStarts[line] + LineSizes[line] <= offset)
                {
                    ScrollLineIndex = line + 1;
                }

                if (LineStarts[line] >= offset + viewport && LastBodyVisibleLineIndex == LineStarts.Count - 1)
                {
                    LastBodyVisibleLineIndex = line - 1;
                }
            }
        }

        internal bool IsLineVisible(int line, double offset, double viewport)
        {
            return line >= 0 && line < LineStarts.Count && LineStarts[line] < offset + viewport && LineStarts[line] + LineSizes[line] > offset;
        }
    }
}
