/*
 * Exposes a native phantom callback shape as HkShape. One constructor creates the shape through a
 * native factory from enter and leave handlers; the other wraps an existing pointer. The value
 * converts implicitly to HkShape.
 */
namespace Havok
{
    public struct HkPhantomCallbackShape
    {
        public readonly HkShape Base;

        public unsafe HkPhantomCallbackShape( HkPhantomHandler enterCallback, HkPhantomHandler leaveCallback )
        {
            Base = new HkShape( (hkpShape*)Module1.CreatePhantomCallbackShape( enterCallback, leaveCallback ) );
        }

        public unsafe HkPhantomCallbackShape( hkpPhantomCallbackShape* shape )
        {
            Base = new HkShape( (hkpShape*)shape );
        }

        public static implicit operator HkShape( HkPhantomCallbackShape shape )
        {
            return shape.Base;
        }
    }
}
