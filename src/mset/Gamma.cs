/*
 * Shared static exponent 2.2 and its reciprocal, about 0.4545.
 */
using UnityEngine;

namespace mset {
	public class Gamma {

		public static float toLinear = 2.2f; 
		public static float toSRGB = 0.45454544f; // (=1.0/toLinear)
	}
}
