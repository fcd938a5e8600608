/*
 * Gives access to a physics World, a pot container and the honey pots, and lets callers add a
 * scored body to a pot or move a pot sideways by index.
 */
using System.Collections.Generic;
using FarseerPhysics.Dynamics;

namespace game.view
{
    public interface IBounceArea
    {
        void addBubbleToHoneyPot(Body __body, int __score, int __addScore);
        World getWorld();
        PotContainer getPotContainer();
        void moveHoneyPotX(int __idx, int __speed, int __tx);
        List<game.view.objects.BaseHoneyPot> getHoneyPots();
    }
}
