// Stand-in for Skyshop's sky: it renders, so here it only holds the brightness that Timer sets.
using UnityEngine;

namespace mset
{
	public class Sky : MonoBehaviour
	{
		public float MasterIntensity = 1f;
	}
}
