/*
 * Loads and saves lists of Havok shapes through native calls. Both load methods follow the same
 * path: an eight-entry stack span seeds a managed intermediate buffer, native code fills it
 * through its NativeToken, the resulting shapes are appended to the caller's list, and the buffer
 * is disposed. Saving forwards a list shape's pointer, and CleanupShapesBuffer receives its output
 * bytes through a callback delegate.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Havok.Utils;
using VRageMath;

namespace Havok
{
    public class HkShapeLoader : HkHandle
    {
        /// <summary>
        /// The return value and both out flags are one-byte bools (I1), not the default four-byte
        /// BOOL.
        /// </summary>
        [DllImport("Havok.dll")]
        [return: MarshalAs(UnmanagedType.I1)]
        private static unsafe extern bool HkShapeLoader_LoadShapesListFromBuffer(
            int cBuffer,
            byte[] buffer,
            ref HkManagedIntermediateBuffer.Native shapeBuffer,
            [MarshalAs(UnmanagedType.I1)] out bool containsScene,
            [MarshalAs(UnmanagedType.I1)] out bool containsDestruction
        );

        [DllImport("Havok.dll")]
        [return: MarshalAs(UnmanagedType.I1)]
        private static unsafe extern bool HkShapeLoader_LoadShapesListFromFile(
            string fileName,
            ref HkManagedIntermediateBuffer.Native shapeBuffer
        );

        [DllImport("Havok.dll")]
        [return: MarshalAs(UnmanagedType.I1)]
        private extern static bool HkShapeLoader_SaveShapesListToFile(
            string fileName,
            IntPtr listShapes,
            [MarshalAs(UnmanagedType.I1)] bool xmlFormat);

        [DllImport("Havok.dll")]
        [return: MarshalAs(UnmanagedType.I1)]
        private extern static bool HkShapeLoader_CleanupShapesBuffer(
            int cBuffer,
            byte[] buffer,
            ReturnByteArray returnByteArray);

        /// <summary>
        /// Callback that native code uses to hand back a pointer and a byte count.
        /// CleanupShapesBuffer copies those bytes into a managed array inside it.
        /// </summary>
        internal unsafe delegate void ReturnByteArray(IntPtr byteArray, int size);

        /// <summary>
        /// Loads list of shapes from memory buffer.
        /// </summary>
        /// <param name="memoryBuffer">Contains memory for binary Havok shape file.</param>
        /// <param name="shapes">Resulting shapes.</param>
        /// <param name="containsScene"></param>
        /// <param name="containsDestructionData"></param>
        /// <returns></returns>
        public static bool LoadShapesListFromBuffer(
            byte[] memoryBuffer,
            List<HkShape> shapes,
            out bool containsScene,
            out bool containsDestructionData)
        {
            Span<HkShape> stackBuffer = stackalloc HkShape[8];

            // The stack span gives the buffer its initial storage. It lives only for this call, so
            // the buffer is disposed before the method returns.
            var nativeBuffer = HkManagedIntermediateBuffer
                .Create<HkShape>(stackBuffer, capacity: 0, asNative: false);

            // memoryBuffer.Length is evaluated first, so a null buffer throws before any native
            // call is made.
            var result = HkShapeLoader_LoadShapesListFromBuffer(
                memoryBuffer.Length, memoryBuffer, ref nativeBuffer.NativeToken,
                out containsScene, out containsDestructionData);

            // Shapes are appended rather than replacing the list's contents. They are copied out
            // before Dispose because the span reads the buffer's memory, and they are added even
            // when the native call returns false.
            var span = nativeBuffer.AsSpan<HkShape>();
            for (int i = 0; i < span.Length; i++) {
                shapes.Add(span[i]);
            }
            nativeBuffer.Dispose();

            return result;
        }

        /// <summary>
        /// Loads list of shapes from file.
        /// </summary>
        /// <param name="fileName">Path to binary Havok shape file.</param>
        /// <param name="shapes">Shapes buffer.</param>
        /// <returns></returns>
        public static bool LoadShapesListFromFile(string fileName, List<HkShape> shapes)
        {
            Span<HkShape> stackBuffer = stackalloc HkShape[8];

            var nativeBuffer = HkManagedIntermediateBuffer
                .Create<HkShape>(stackBuffer, capacity: 0, asNative: false);

            // Follows the same flow as LoadShapesListFromBuffer, minus the scene and destruction
            // flags. A false result still leaves in the list any shapes the native call produced.
            var result = HkShapeLoader_LoadShapesListFromFile(fileName, ref nativeBuffer.NativeToken);

            var span = nativeBuffer.AsSpan<HkShape>();
            for (int i = 0; i < span.Length; i++) {
                shapes.Add(span[i]);
            }
            nativeBuffer.Dispose();

            return result;
        }

        /// <summary>         
         /// Saves list of shapes into Havok file.
        /// </summary>
        /// <param name="fileName">Target filename.</param>
        /// <param name="shapes">List Shape to save.</param>
        /// <param name="xmlFormat">Save as text.</param>
        /// <returns></returns>
        public static bool SaveShapesListToFile(string fileName, HkListShape shapes, bool xmlFormat)
        {
            return HkShapeLoader_SaveShapesListToFile(fileName, shapes.NativeObject, xmlFormat);
        }

        /// <summary>
        /// Releases memory allocated in LoadShapesListFromBuffer.
        /// </summary>
        /// <param name="memoryBuffer">Buffer to clean.</param>
        /// <returns></returns>
        public static byte[] CleanupShapesBuffer(byte[] memoryBuffer)
        {
            // ret starts empty and is replaced by the callback. A failed native call therefore
            // gives null, success without a callback gives an empty array, and if the callback
            // runs more than once the last copy wins.
            byte[] ret = new byte[0];
            if (!HkShapeLoader_CleanupShapesBuffer(
                memoryBuffer.Length,
                memoryBuffer,
                (IntPtr ptr, int size) => { ret = MarshalToByteArray(ptr, size); }))
            {
                return null;
            }

            return ret;
        }
    }
}
