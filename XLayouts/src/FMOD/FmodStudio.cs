using System;

namespace FMOD
{
    /// <summary>
    /// Field order and types mirror a native layout, so reordering or retyping fields breaks
    /// interop. numpoints must match the length of both pointed-to arrays.
    /// </summary>
    public struct PieceWiseLinearMapping
    {
        public int              numpoints;                /* [r] Number of points in both the point position and point values arrays. */
        public IntPtr           pointparamvalues;         /* [r] (optional) An array of parameter values specifying where on the parameter curve the points are defined. NULL defaults the points to be uniformly in the range 0 -> 1. */
        public IntPtr           pointpositions;           /* [r] An array of 2D positions in the range 0 -> 1 that define the piece-wise shape of the curve. */
    };
}
namespace FMOD
{
    namespace Studio
    {
        public struct FMOD_STUDIO_PLUGIN_INSTANCE_PROPERTIES
        {
            public string    name;                       /* DEPRECATED: Use the properties on the DSP itself, for parameter names, etc. */
            /// <summary>
            /// Raw native pointer; deprecated name left aside.
            /// </summary>
            public IntPtr    dsp;                        /* FMOD DSP instance */
        };

        public struct FMOD_STUDIO_PROGRAMMER_SOUND_PROPERTIES
        {
            public string    name;
            /// <summary>
            /// Handle to a native sound; with subsoundIndex it picks which entry inside that sound
            /// plays.
            /// </summary>
            public IntPtr    sound;
            public int       subsoundIndex;
        };
    }
}
