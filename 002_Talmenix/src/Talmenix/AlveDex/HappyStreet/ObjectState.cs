/*
 * Lists an object's states in the happy street games, with max last at 5, the count of states
 * before it.
 */
namespace Talmenix.Alvedex.HappyStreet
{
    public enum ObjectState
    {
        onDrag ,
        Pour ,
        add, 
        BacktoStartpos,
        goaway,
        max
    }
    
   
}
