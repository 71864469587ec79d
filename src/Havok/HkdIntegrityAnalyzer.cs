/*
 * Runs a native integrity analysis over a connectivity graph. The caller creates a Config and a
 * Results with their Create methods and passes both to Analyze, which fills the existing native
 * results block. The caller then reads Type or calls SelectNode, and finally calls Clear on each
 * one to free its native block. Both types are structs holding a raw pointer, so a copy taken
 * before Clear still holds the old address.
 */
using System.Runtime.CompilerServices;
using VRageMath;

namespace Havok;

public class HkdIntegrityAnalyzer
{
	public enum BranchType
	{
		NONE,
		BREAKING,
		HANGING
	}

	public struct Config
	{
		public unsafe global::hkdIntegrityAnalyzer.Config* Native;

		internal unsafe Config(global::hkdIntegrityAnalyzer.Config* node)
		{
			Native = node;
		}

		[SpecialName]
		internal static unsafe global::hkdIntegrityAnalyzer.Config* op_Implicit(Config node)
		{
            return node.Native;
		}

		[SpecialName]
		internal static unsafe Config op_Implicit(global::hkdIntegrityAnalyzer.Config* node)
		{
			Config result = default(Config);
			result.Native = node;
            return result;
		}

        public static unsafe Config Create()
		{
            // If the native constructor throws, the raw block is deleted with the size it was
            // allocated with (48) before the exception propagates. A null allocation gives a
            // Config whose Native is null.
            global::hkdIntegrityAnalyzer.Config* memory = (global::hkdIntegrityAnalyzer.Config*)Module1.hkdIntegrityAnalyzer_Config_New(48uL);
			bool constructed = false;
			global::hkdIntegrityAnalyzer.Config* native;
			try
			{
				native = ((memory == null) ? null : Module1.hkdIntegrityAnalyzer_Config_Ctor(memory));
				constructed = true;
			}
			finally
			{
				if (!constructed)
				{
					Module1.hkdIntegrityAnalyzer_Config_Delete(memory, 48uL);
				}
			}
			Config result = default(Config);
			result.Native = native;
			return result;
        }

        public unsafe Vector3 LocalAcceleration
        {
            get
            {
                // Reads the vector stored at offset zero of the config block.
                return new HkVector4Wrapper((global::hkVector4f*)Native);
            }
        }

        public unsafe void Clear()
		{
			// Frees the native block and nulls Native, so calling Clear twice frees it once.
			if (Native != null)
			{
				Module1.hkdIntegrityAnalyzer_Config_Delete(Native, 48uL);
				Native = null;
			}
        }
    }

	public struct Results
	{
		public unsafe global::hkdIntegrityAnalyzer.Results* Native;

		internal unsafe Results(global::hkdIntegrityAnalyzer.Results* node)
		{
			Native = node;
		}

		[SpecialName]
		internal static unsafe global::hkdIntegrityAnalyzer.Results* op_Implicit(Results node)
		{
            return node.Native;
		}

		[SpecialName]
		internal static unsafe Results op_Implicit(global::hkdIntegrityAnalyzer.Results* node)
		{
			Results result = default(Results);
			result.Native = node;
            return result;
		}

        public static unsafe Results Create()
        {
            global::hkdIntegrityAnalyzer.Results* memory = (global::hkdIntegrityAnalyzer.Results*)Module1.hkdIntegrityAnalyzer_Results_New(96uL);
            bool constructed = false;
            global::hkdIntegrityAnalyzer.Results* native;
            try
            {
                native = ((memory == null) ? null : Module1.hkdIntegrityAnalyzer_Results_Ctor(memory));
                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    Module1.hkdIntegrityAnalyzer_Results_Delete(memory, 96uL);
                }
            }
            Results result = default;
            result.Native = native;
            return result;
        }

        /// <summary>
        /// Reads the first int of the results block and casts it to the enum: 0 is NONE, 1 is
        /// BREAKING and 2 is HANGING. Any other value is cast without a check.
        /// </summary>
        public unsafe BranchType Type => (BranchType)(*(int*)Native);

        /// <summary>
        /// Only this copy's Native is set to null. Other copies of the struct still hold the freed
        /// address.
        /// </summary>
        public unsafe void Clear()
        {
			if (Native != null)
			{
				Module1.hkdIntegrityAnalyzer_Results_Delete(Native, 96uL);
				Native = null;
			}
        }
    }

	public static unsafe void Analyze(HkdConnectivityGraph graph, ref Config config, out Results resultsOut)
	{
		// Analyze allocates nothing: it passes the Native already held in the caller's Results
		// variable, so that variable has to come from Results.Create first.
		fixed (Results* results = &resultsOut)
		{
			Module1.hkdIntegrityAnalyzer_Analyze(graph.Native, config.Native, results->Native);
		}
	}

	public static unsafe int SelectNode(ref Results results, float fracturePosition)
	{
		// results is taken by ref, but only its pointer is read. fracturePosition is passed to
		// native code unchanged.
		return Module1.hkdIntegrityAnalyzer_SelectNode(results.Native, fracturePosition);
	}
}
