/*
 * Wraps a native connectivity graph built from a breakable body, along with thin struct views over
 * its edge infos, edges, nodes, branches and branch data. Each view holds only a raw pointer and
 * reads straight from offset zero. Vectors (pivot, centre of mass) come through HkVector4Wrapper.
 * Links (next edge, a branch's leaf, a branch data's parent) come from dereferencing the first
 * pointer-sized slot. Views own nothing, so they are usable only while the graph's native memory
 * lives. Build fills the graph and GetBranchNode queries it.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using VRageMath;

namespace Havok;

public class HkdConnectivityGraph : HkReferenceObject
{
	public struct EdgeInfos
	{
		internal unsafe global::hkdConnectivityGraph.EdgeInfos* Native;

		internal unsafe EdgeInfos(global::hkdConnectivityGraph.EdgeInfos* node)
		{
			Native = node;
		}

		/// <summary>
		/// The two implicit conversions let a view and its raw pointer stand in for each other;
		/// only the pointer moves.
		/// </summary>
		[SpecialName]
		internal static unsafe global::hkdConnectivityGraph.EdgeInfos* op_Implicit(EdgeInfos node)
		{
            return node.Native;
		}

		[SpecialName]
		internal static unsafe EdgeInfos op_Implicit(global::hkdConnectivityGraph.EdgeInfos* node)
		{
			EdgeInfos result = default(EdgeInfos);
			result.Native = node;
            return result;
		}

        public unsafe Vector3 Pivot
        {
            get
            {
                return new HkVector4Wrapper((global::hkVector4f*)Native);
            }
        }
	}

	public struct Edge
	{
		internal unsafe global::hkdConnectivityGraph.Edge* Native;

		internal unsafe Edge(global::hkdConnectivityGraph.Edge* node)
		{
			// A null node leaves Native at its default null, which is the same result as assigning
			// it.
			if (node != null)
			{
				Native = node;
			}
		}

		[SpecialName]
		internal static unsafe global::hkdConnectivityGraph.Edge* op_Implicit(Edge node)
		{
            return node.Native;
		}

		[SpecialName]
		internal static unsafe Edge op_Implicit(global::hkdConnectivityGraph.Edge* node)
		{
			// Null maps to default(Edge), whose Native is also null, so both paths give the same
			// value for a null input.
			if (node == null)
			{
				return default(Edge);
			}
			Edge result = default(Edge);
			result.Native = node;
            return result;
        }

		[return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool HasNext()
		{
            // The first pointer-sized field of the edge serves as the link to the next edge, and
            // zero means this is the last edge. Native itself must be non-null.
            return *(nint*)Native != 0;
		}

		public unsafe Edge Next
		{
			get
			{
				// This follows the same link as HasNext. At the end of the list the returned Edge
				// has a null Native, so check HasNext before using the result.
				global::hkdConnectivityGraph.Edge* ptr = (global::hkdConnectivityGraph.Edge*)*(nint*)Native;
                Edge result = default;
                if (ptr != null)
				{
					result.Native = ptr;
				}
				return result;
            }
        }
    }

	public struct Node
	{
		internal unsafe global::hkdConnectivityGraph.Node* Native;

		internal unsafe Node(global::hkdConnectivityGraph.Node* node)
		{
			Native = node;
		}

		[SpecialName]
		internal static unsafe global::hkdConnectivityGraph.Node* op_Implicit(Node node)
		{
            return node.Native;
		}

		[SpecialName]
		internal static unsafe Node op_Implicit(global::hkdConnectivityGraph.Node* node)
		{
			Node result = default(Node);
			result.Native = node;
            return result;
		}

        public unsafe Vector3 CoM
        {
            get
            {
                return new HkVector4Wrapper((global::hkVector4f*)Native);
            }
        }
    }

	public struct Branch
	{
		internal unsafe global::hkdConnectivityGraph.Branch* Native;

		internal unsafe Branch(global::hkdConnectivityGraph.Branch* node)
		{
			Native = node;
		}

		[SpecialName]
		internal static unsafe global::hkdConnectivityGraph.Branch* op_Implicit(Branch node)
		{
            return node.Native;
		}

		[SpecialName]
		internal static unsafe Branch op_Implicit(global::hkdConnectivityGraph.Branch* node)
		{
			Branch result = default(Branch);
			result.Native = node;
            return result;
		}

		public unsafe Node Leaf
		{
            get
            {
				Node result = default;
				// The branch's first pointer-sized field is read as the leaf node pointer with no
				// null check, so Native must point at a live branch.
				result.Native = (global::hkdConnectivityGraph.Node*)*(nint*)Native;
                return result;
            }
        }
    }

	public struct BranchData
	{
		internal unsafe global::hkdConnectivityGraph.BranchData* Native;

		internal unsafe BranchData(global::hkdConnectivityGraph.BranchData* node)
		{
			Native = node;
		}

		[SpecialName]
		internal static unsafe global::hkdConnectivityGraph.BranchData* op_Implicit(BranchData node)
		{
            return node.Native;
		}

		[SpecialName]
		internal static unsafe BranchData op_Implicit(global::hkdConnectivityGraph.BranchData* node)
		{
			BranchData result = default(BranchData);
			result.Native = node;
            return result;
        }

		public unsafe Node Parent
		{
            get
            {
				Node result = default;
				// Reads the layout the same way as Branch.Leaf: the parent node pointer is the
				// first field of the branch data.
				result.Native = (global::hkdConnectivityGraph.Node*)*(nint*)Native;
                return result;
            }
        }
    }

	internal unsafe global::hkdConnectivityGraph* Native => (global::hkdConnectivityGraph*)m_referencedObject;

	public unsafe HkdConnectivityGraph()
	{
		bool succeeded = false;
		try
		{
			// The inner finally deletes the raw block if the native constructor throws. The outer
			// finally calls base.Dispose(true) if anything fails before succeeded is set.
			global::hkdConnectivityGraph* memory = (global::hkdConnectivityGraph*)Module1.hkdConnectivityGraph_New(160uL);
			bool constructed = false;
			global::hkdConnectivityGraph* graph;
			try
			{
				graph = ((memory == null) ? null : Module1.hkdConnectivityGraph_Ctor(memory));
				constructed = true;
			}
			finally
			{
				if (!constructed)
				{
					Module1.hkdConnectivityGraph_Delete(memory, 160uL);
				}
			}
			m_referencedObject = (hkReferencedObject*)graph;
			succeeded = true;
		}
		finally
		{
			if (!succeeded)
			{
				base.Dispose(true);
			}
		}
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe bool Build(HkdBreakableBody body, float? tunnelingFactor)
	{
		// A missing factor becomes zero. For example, Build(body, null) passes 0f to the native
		// build.
		if (!tunnelingFactor.HasValue)
		{
			tunnelingFactor = 0f;
		}
		// body must be non-null, because its referenced-object pointer is read without a check.
		// The bool returned is the native build's own result.
		return Module1.hkdConnectivityGraph_Build(Native, (global::hkdBreakableBody*)body.m_referencedObject, tunnelingFactor.Value);
	}

	public unsafe Node GetBranchNode(ref Branch b, int nodeIndex)
	{
		Node result = default(Node);
		// b is taken by ref, but only its pointer is read. nodeIndex goes to native code
		// unchecked.
		result.Native = Module1.hkdConnectivityGraph_GetBranchNode(Native, b.Native, nodeIndex);
        return result;
    }
}
