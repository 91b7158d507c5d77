/*
 * Holds a path string that can be set only once, in a lazily created shared instance. The first
 * assignment sticks, and any later assignment throws, even one that repeats the same value.
 */
namespace PelraRel.Physics
{
	using System;

	public class PhysicsPath
	{
		private string m_PhysicsPath;

		private static PhysicsPath m_Instance;

		public PhysicsPath()
		{
			;
		}

		public static PhysicsPath Instance
		{
			get
			{
				if (m_Instance == null)
				{
					m_Instance = new PhysicsPath();
				}
				return m_Instance;
			}
		}

		public string Path
		{
			get
			{
				return m_PhysicsPath;
			}
			set
			{
				// Assigning null leaves the path unset, so a later assignment still succeeds.
				if (m_PhysicsPath == null)
				{
					m_PhysicsPath = value;
				}
				else
				{
					throw new Exception("Path already initialized");
				}
			}
		}
	}
}
