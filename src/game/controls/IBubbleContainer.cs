/*
 * Declares what a bubble grid offers its callers: finding bubbles by row and column or as a list,
 * removing them by instance or by position, scrolling, shaking, darkening and showing the map.
 */
using System;
using System.Collections.Generic;

namespace game.controls
{
    public interface IBubbleContainer
    {
        BaseBubble getBubbleAt(int row, int col);
        List<BaseBubble> getBubbles();
        void removeBubble(BaseBubble __bub);
        void removeBubbleAt(int __row, int __col);
        void scroll(Boolean __toTop);
        void shakeContainer(int __duration, int __distance);
        void getDark(Boolean __bool);
        void mapVisible();
        void setMapVisible(int step);
    }
}
