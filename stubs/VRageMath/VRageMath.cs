// Replacement for the VRageMath library (outside code): only the members the wrapper calls.
// Row-vector convention: a point is a row vector multiplied on the left, translation in M41..M43.
// The structs are sequential floats, because they cross into native code by value.
using System.Runtime.InteropServices;

namespace VRageMath
{
    /// <summary>
    /// Sequential float and int structs for the vector, quaternion and 4x4 matrix types, with
    /// construction, formatting, quaternion–matrix conversion, scaling, translation access and a
    /// loop-based matrix product.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct Vector3
    {
        /// <summary>
        /// Unlike VRageMath's Vector3, this stub declares no arithmetic or equality operators and
        /// no Equals override, so comparisons fall back to default field-by-field struct equality.
        /// </summary>
        public float X, Y, Z;
        public Vector3(float x, float y, float z) { X = x; Y = y; Z = z; }
        public override string ToString() => $"({X}, {Y}, {Z})";
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct Vector4
    {
        public float X, Y, Z, W;
        public Vector4(float x, float y, float z, float w) { X = x; Y = y; Z = z; W = w; }
        public override string ToString() => $"({X}, {Y}, {Z}, {W})";
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct Vector3I
    {
        public int X, Y, Z;
        public Vector3I(int x, int y, int z) { X = x; Y = y; Z = z; }
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct Quaternion
    {
        public float X, Y, Z, W;
        public Quaternion(float x, float y, float z, float w) { X = x; Y = y; Z = z; W = w; }

        /// <summary>Rotation of the upper 3x3 part of an orthonormal matrix.</summary>
        public static Quaternion CreateFromRotationMatrix(Matrix m)
        {
            float trace = m.M11 + m.M22 + m.M33;
            if (trace > 0f)
            {
                float s = (float)System.Math.Sqrt(trace + 1f) * 2f;
                return new Quaternion((m.M23 - m.M32) / s, (m.M31 - m.M13) / s, (m.M12 - m.M21) / s, 0.25f * s);
            }
            if (m.M11 >= m.M22 && m.M11 >= m.M33)
            {
                float s = (float)System.Math.Sqrt(1f + m.M11 - m.M22 - m.M33) * 2f;
                return new Quaternion(0.25f * s, (m.M12 + m.M21) / s, (m.M13 + m.M31) / s, (m.M23 - m.M32) / s);
            }
            if (m.M22 > m.M33)
            {
                float s = (float)System.Math.Sqrt(1f + m.M22 - m.M11 - m.M33) * 2f;
                return new Quaternion((m.M21 + m.M12) / s, 0.25f * s, (m.M32 + m.M23) / s, (m.M31 - m.M13) / s);
            }
            float t = (float)System.Math.Sqrt(1f + m.M33 - m.M11 - m.M22) * 2f;
            return new Quaternion((m.M31 + m.M13) / t, (m.M32 + m.M23) / t, 0.25f * t, (m.M12 - m.M21) / t);
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct Matrix
    {
        public float M11, M12, M13, M14, M21, M22, M23, M24, M31, M32, M33, M34, M41, M42, M43, M44;

        public static Matrix Identity => new Matrix { M11 = 1f, M22 = 1f, M33 = 1f, M44 = 1f };

        public unsafe float this[int row, int column]
        {
            get { fixed (float* m = &M11) return m[row * 4 + column]; }
            set { fixed (float* m = &M11) m[row * 4 + column] = value; }
        }

        public Vector3 Translation
        {
            get => new Vector3(M41, M42, M43);
            set { M41 = value.X; M42 = value.Y; M43 = value.Z; }
        }

        public static Matrix CreateScale(Vector3 scale)
            => new Matrix { M11 = scale.X, M22 = scale.Y, M33 = scale.Z, M44 = 1f };

        public static Matrix CreateFromQuaternion(Quaternion q)
        {
            float xx = q.X * q.X, yy = q.Y * q.Y, zz = q.Z * q.Z;
            float xy = q.X * q.Y, zw = q.Z * q.W, zx = q.Z * q.X, yw = q.Y * q.W, yz = q.Y * q.Z, xw = q.X * q.W;
            return new Matrix
            {
                M11 = 1f - 2f * (yy + zz), M12 = 2f * (xy + zw), M13 = 2f * (zx - yw),
                M21 = 2f * (xy - zw), M22 = 1f - 2f * (zz + xx), M23 = 2f * (yz + xw),
                M31 = 2f * (zx + yw), M32 = 2f * (yz - xw), M33 = 1f - 2f * (yy + xx),
                M44 = 1f
            };
        }

        public static Matrix operator *(Matrix a, Matrix b)
        {
            var r = new Matrix();
            for (int i = 0; i < 4; i++)
                for (int j = 0; j < 4; j++)
                {
                    float sum = 0f;
                    for (int k = 0; k < 4; k++)
                        sum += a[i, k] * b[k, j];
                    r[i, j] = sum;
                }
            return r;
        }
    }
}
