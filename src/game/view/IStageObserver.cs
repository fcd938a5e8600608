/*
 * Declares the callbacks a stage handles during play: adding score, combos, destroying and popping
 * bubbles, handling obstacles, finishing drops, checking for the end and setting the result. It
 * also exposes the cannon and can show a guide line from a position and radius.
 */
using System;

namespace game.view
{
    public interface IStageObserver
    {
        void setMagicBall(string __type);
        void addStageScore(int score);
        void completeDrop();
        void onCompleteDrop(Boolean __quit);
        void setCombo();
        Boolean destroyBubble(Boolean __cure);
        void checkEnd(bool changeBubble);
        void removeNotConnected();
        void playFailEnding();
        void setLocus();
        void setGameResult(Boolean __over, int __state);
        void endSetting();
        game.view.objects.BubbleCannon getCannon();
        void showGuideLine(float tx, float ty, float r);
        void killObstacle(String __type);
        void removeObstacle(game.controls.BaseBubble __bub);
        void checkBubblePop(game.controls.BaseBubble __bub);
    }
}
