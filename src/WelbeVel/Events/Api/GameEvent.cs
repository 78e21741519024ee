/*
 * The base of every event type; EventDispatcher accepts only subclasses of GameEvent.
 */
namespace WelbeVel.Events.Api
{
    public abstract class GameEvent
    {
    }
}
