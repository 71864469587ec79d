/*
 * Holds a pointer to a native rigid body construction info, either adopted from the caller or
 * built in a 224-byte block from Module1 that is freed only if initialization throws.
 * GetNativeObject returns that pointer, which is null if allocation failed.
 */
namespace Havok
{
	public class HkRigidBodyCinfo
	{
		public unsafe hkpRigidBodyCinfo* m_info;
		public unsafe HkRigidBodyCinfo(hkpRigidBodyCinfo* info)
		{
			this.m_info = info;
		}

		public unsafe HkRigidBodyCinfo()
		  {
			hkpRigidBodyCinfo* memory = (hkpRigidBodyCinfo*)Module1.AllocateCinfoMemory(224UL);
			bool constructed = false;
			hkpRigidBodyCinfo* info;
			try
			{
				if (memory != null)
				{
					info = Module1.InitRigidBodyCinfo(memory);
				}
				else
				{
					info = null;
				}
				constructed = true;
			}
			catch
			{
				if (!constructed)
					Module1.FreeCinfoMemory(memory, 224UL);
				throw;
			}
			this.m_info = info;
		}


		public unsafe hkpRigidBodyCinfo* GetNativeObject() {
			return this.m_info;
        }
    }
}
