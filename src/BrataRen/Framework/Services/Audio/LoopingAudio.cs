/*
 * Pairs an AudioSource with an integer count and has no behavior of its own.
 */
using UnityEngine;

namespace BrataRen.Framework.Services.Audio {
	public class LoopingAudio {
		public AudioSource source;
		public int count;
	}
}
