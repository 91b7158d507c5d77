/*
 * Exposes one shared en-US CultureInfo, created once when the class initializes.
 */
using System.Globalization;

namespace PelraRel.Physics
{

public static class PhysicsCulture
{

	public static CultureInfo DefaultCulture
	{
		get
		{
			return m_Culture;
		}
	}

	private static CultureInfo m_Culture = new CultureInfo("en-US");

}

}
