namespace Havok
{
	public class HkRigidBodyCinfo
	{
		public unsafe hkpRigidBodyCinfo* m_info;
		/// <summary>
		/// Wraps an existing native info object; nothing is allocated.
		/// </summary>
		public unsafe HkRigidBodyCinfo(hkpRigidBodyCinfo* info)
		{
			this.m_info = info;
		}

		public unsafe HkRigidBodyCinfo()
		  {
			// 224 bytes are allocated, and the same size must be passed to FreeCinfoMemory.
			hkpRigidBodyCinfo* value = (hkpRigidBodyCinfo*)Module1.AllocateCinfoMemory(224UL);
			bool flag = false;
			hkpRigidBodyCinfo* info;
			try
			{
				if (value != null)
				{
					info = Module1.InitRigidBodyCinfo(value);
				}
				else
				{
					// A failed allocation leaves m_info null, so GetNativeObject returns null.
					info = null;
				}
				flag = true;
			}
			catch
			{
				if (!flag)
					Module1.FreeCinfoMemory(value, 224UL);
				throw;
			}
			this.m_info = info;
		}


		public unsafe hkpRigidBodyCinfo* GetNativeObject() {
			return this.m_info;
        }
    }
}
