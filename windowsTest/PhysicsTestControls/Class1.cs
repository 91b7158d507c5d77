/*
 * Declares an empty public class with only a default constructor.
 */
namespace PhysicsTestControls
{
    public class Class1
    {
        public Class1()
        {
        }
    }
}
