/*
 * Maps a normalized progress value to an eased one, using the curve families in the nested
 * classes, each with In, Out and InOut forms. Interpolate picks a curve from the Functions enum
 * and is what both tween helpers call. Vector3Tween and BezierTween turn elapsed time over total
 * duration into progress, ease it, and blend between points, snapping to the end once progress
 * reaches 1. No curve clamps its input or output, so Back and Elastic results go below 0 or above
 * 1.
 */
using UnityEngine;

public class Easing {

    public enum Functions {
        Linear = 0,
        
        QuadraticEaseIn = 1,
        QuadraticEaseOut = 2,
        QuadraticEaseInOut = 3,
        
        CubicEaseIn = 4,
        CubicEaseOut = 5,
        CubicEaseInOut = 6,
    
        QuarticEaseIn = 7,
        QuarticEaseOut = 8,
        QuarticEaseInOut = 9,
        
        QuinticEaseIn = 10,
        QuinticEaseOut = 11,
        QuinticEaseInOut = 12,
        
        SineEaseIn = 13,
        SineEaseOut = 14,
        SineEaseInOut = 15,

        CircularEaseIn = 16,
        CircularEaseOut = 17,
        CircularEaseInOut = 18,
        
        ExponentialEaseIn = 19,
        ExponentialEaseOut = 20,
        ExponentialEaseInOut = 21,
        
        ElasticEaseIn = 22,
        ElasticEaseOut = 23,
        ElasticEaseInOut = 24,
        
        BackEaseIn = 25,
        BackEaseOut = 26,
        BackEaseInOut = 27,

        BounceEaseIn = 28,
        BounceEaseOut = 29,
        BounceEaseInOut = 30
    }


    /*
    * Easing for a normalized progress [0 .. 1]
    */
    public static float Interpolate(float p, Functions function) {
        // The enum values map one to one onto the nested classes; a new curve needs both an enum
        // member and a case here.
        switch(function) {
            // Any integer cast to Functions that has no case, such as 31, falls back to linear.
            default:
                return Linear(p);

            case Functions.Linear:
                return Linear(p);

            case Functions.QuadraticEaseOut:
                return Quadratic.Out(p);
            case Functions.QuadraticEaseIn:
                return Quadratic.In(p);
            case Functions.QuadraticEaseInOut:
                return Quadratic.InOut(p);

            case Functions.CubicEaseIn:
                return Cubic.In(p);
            case Functions.CubicEaseOut:
                return Cubic.Out(p);
            case Functions.CubicEaseInOut:
                return Cubic.InOut(p);

            case Functions.QuarticEaseIn:
                return Quartic.In(p);
            case Functions.QuarticEaseOut:
                return Quartic.Out(p);
            case Functions.QuarticEaseInOut:
                return Quartic.InOut(p);

            case Functions.QuinticEaseIn:
                return Quintic.In(p);
            case Functions.QuinticEaseOut:
                return Quintic.Out(p);
            case Functions.QuinticEaseInOut:
                return Quintic.InOut(p);

            case Functions.SineEaseIn:
                return Sinusoidal.In(p);
            case Functions.SineEaseOut:
                return Sinusoidal.Out(p);
            case Functions.SineEaseInOut:
                return Sinusoidal.InOut(p);

            case Functions.CircularEaseIn:
                return Circular.In(p);
            case Functions.CircularEaseOut:
                return Circular.Out(p);
            case Functions.CircularEaseInOut:
                return Circular.InOut(p);

            case Functions.ExponentialEaseIn:
                return Exponential.In(p);
            case Functions.ExponentialEaseOut:
                return Exponential.Out(p);
            case Functions.ExponentialEaseInOut:
                return Exponential.InOut(p);

            case Functions.ElasticEaseIn:
                return Elastic.In(p);
            case Functions.ElasticEaseOut:
                return Elastic.Out(p);
            case Functions.ElasticEaseInOut:
                return Elastic.InOut(p);

            case Functions.BackEaseIn:
                return Back.In(p);
            case Functions.BackEaseOut:
                return Back.Out(p);
            case Functions.BackEaseInOut:
                return Back.InOut(p);

            case Functions.BounceEaseIn:
                return Bounce.In(p);
            case Functions.BounceEaseOut:
                return Bounce.Out(p);
            case Functions.BounceEaseInOut:
                return Bounce.InOut(p);
        }
    }


    /*
    * Linear easing (no easing, no acceleration)
    */
    public static float Linear(float k) {
        return k;
    }

    public static Vector3 Vector3Tween(Vector3 start, Vector3 target, float currDuration, float duration, Easing.Functions easeType) {
        // A zero duration gives infinity or NaN, neither of which is less than 1, so the target is
        // returned at once.
        float progress = currDuration / duration;
        if (progress < 1) {
            // Overshooting curves make the position pass target or start, e.g. BackEaseIn at
            // progress 0.5 eases to about -0.088, a little behind start.
            return start + (target - start) * Easing.Interpolate(progress, easeType); 
        } else {
            return target;
        }
    }

    public static Vector2 BezierTween(Vector2[] path, float currDuration, float duration, Easing.Functions easeType) {
        // The curve starts at path[2], bends toward path[1] and ends at path[0], so path must hold
        // at least three points.
        float progress = currDuration / duration;
        if (progress < 1) {
            return Bezier(Easing.Interpolate(progress, easeType), path[0], path[1], path[2]);
        } else {
            // Returning path[0] matches the curve's value at t = 1.
            return path[0];
        }
    }

    /// <summary>
    /// Two rounds of Lerp give a quadratic Bezier: t = 0 yields c, t = 1 yields a, and t = 0.5
    /// yields a/4 + b/2 + c/4.
    /// </summary>
    static Vector2 Bezier(float t, Vector2 a, Vector2 b, Vector2 c) {
        Vector2 cb = Vector2.Lerp(c, b, t);
        Vector2 ba = Vector2.Lerp(b, a, t);
        return Vector2.Lerp(cb, ba, t);
    }
    /* 
    * Quadratically accelerating easing (t^2)
    */
    public class Quadratic { 
        public static float In(float k) {
            return k * k;
        }

        public static float Out(float k) {
            return k * (2f - k);
        }

        public static float InOut(float k) {
            // Doubling k splits the range in two halves; the first half eases in on k * k scaled
            // by 0.5.
            if ((k *= 2f) < 1f) {
                return 0.5f * k * k;
            }
            // The second half mirrors the first: k = 0.75 doubles to 1.5, decrements to 0.5, and
            // gives -0.5 * (0.5 * -1.5 - 1) = 0.875.
            return -0.5f * (--k * (k - 2f) - 1f);
        }
    }


    /*
	 * Cubically accelerating easing (t^3) 
	 */
	public class Cubic {	

		public static float In (float k) {
			return k * k * k;
		}

		public static float Out (float k) {
			// The assignment runs before the other reads of k, so this is 1 + (k - 1)^3; k = 0.5
			// gives 1 - 0.125 = 0.875.
			return 1f + ((k -= 1f) * k * k);
		}

		public static float InOut (float k) {
			if ((k *= 2f) < 1f) {
				return 0.5f * k * k * k;
			}
			// Shifting k by 2 mirrors the cubic: k = 0.75 becomes 1.5, then -0.5, giving 0.5 *
			// (-0.125 + 2) = 0.9375.
			return 0.5f * ((k -= 2f) * k * k + 2f);
		}
	}


	/*
	 * Quartically accelerating easing (t^4)
	 */
	public class Quartic {	

		public static float In (float k) {
			return k * k * k * k;
		}

		public static float Out (float k) {
			return 1f - ((k -= 1f) * k * k * k);
		}

		public static float InOut (float k) {
			if ((k *= 2f) < 1f) {
				return 0.5f * k * k * k * k;
			}
			// Here the subtraction of 2 and the -0.5 factor flip the even power so the second half
			// rises to 1.
			return -0.5f * ((k -= 2f) * k * k * k - 2f);
		}
	}


	/*
	 * Quintically accelerating easing (t^5) 
	 */
	public class Quintic {

		public static float In (float k) {
			return k * k * k * k * k;
		}

		public static float Out (float k) {
			return 1f + ((k -= 1f) * k * k * k * k);
		}

		public static float InOut (float k) {
			if ((k *= 2f) < 1f) {
				return 0.5f * k * k * k * k * k;
			}
			// Odd power, so adding 2 and halving is enough, as in Cubic.
			return 0.5f * ((k -= 2f) * k * k * k * k + 2f);
		}
	}


	/*
	 * Sinusoidal easing
	 */
	public class Sinusoidal {	

		public static float In (float k) {
			// A quarter cosine wave; k = 0.5 gives 1 - cos(pi/4), about 0.293.
			return 1f - Mathf.Cos(k * Mathf.PI / 2f);
		}

		public static float Out (float k) {
			return Mathf.Sin(k * Mathf.PI / 2f);
		}
			
		public static float InOut (float k) {
			return 0.5f * (1f - Mathf.Cos(Mathf.PI * k));
		}
	}


	/*
	 * Exponential easing (base 2)
	 */
	public class Exponential {

		public static float In (float k) {
			// 1024^(k - 1) equals 2^(10(k - 1)); at k = 0 that would be 1/1024, so 0 is returned
			// to start exactly at 0. k = 0.5 gives 1/32.
			return (k == 0f) ? 0f : Mathf.Pow(1024f, k - 1f);
		}

		public static float Out (float k) {
			// Without the check, k = 1 would give 1 - 1/1024 and never reach 1.
			return (k == 1f) ? 1f : 1f - Mathf.Pow(2f, -10f * k);
		}
			
		public static float InOut (float k) {
			if (k == 0f) {
				return 0f;
			}
			if (k == 1f) {
				return 1f;
			}
			// Each half reuses In and Out on the doubled k, scaled by 0.5.
			if ((k *= 2f) < 1f) {
				return 0.5f * Mathf.Pow(1024f, k - 1f);
			}
			return 0.5f * (-Mathf.Pow(2f, -10f * (k - 1f)) + 2f);
		}
	}


	/*
	 * Circular easing
	 */
	public class Circular {	

		/// <summary>
		/// Input must stay within [-1, 1]; beyond that Sqrt gets a negative argument and returns
		/// NaN.
		/// </summary>
		public static float In (float k) {
			return 1f - Mathf.Sqrt(1f - k * k);
		}

		public static float Out (float k) {
			return Mathf.Sqrt(1f - ((k -= 1f) * k));
		}

		public static float InOut (float k) {
			if ((k *= 2f) < 1f) {
				return -0.5f * (Mathf.Sqrt(1f - k * k) - 1f);
			}
			return 0.5f * (Mathf.Sqrt(1f - (k -= 2f) * k) + 1f);
		}
	}


	/*
	 * Elastic easing: exponentially decaying sine wave
	 */
	public class Elastic {

		public static float In (float k) {
			if (k == 0f) {
				return 0f;
			}
			
			if (k == 1f) {
				return 1f;
			}
			// The wave has period 0.4 and is shifted by 0.1 so it crosses zero at the end; k is
			// shifted to k - 1 first so the amplitude 2^(10(k - 1)) grows toward 1.
			return -Mathf.Pow(2f, 10f * (k -= 1f)) * Mathf.Sin((k - 0.1f) * (2f * Mathf.PI) / 0.4f);
		}

		public static float Out (float k) {
			if (k == 0f) {
				return 0f;
			}
			
			if (k == 1f) {
				return 1f;
			}
			// Out is the same decaying wave around 1, so values swing above and below 1 before
			// settling.
			return Mathf.Pow(2f, -10f * k) * Mathf.Sin((k - 0.1f) * (2f * Mathf.PI) / 0.4f) + 1f;
		}

		public static float InOut (float k) {
			if ((k *= 2f) < 1f) {
				return -0.5f * Mathf.Pow(2f, 10f * (k -= 1f)) * Mathf.Sin((k - 0.1f) * (2f * Mathf.PI) / 0.4f);
			}
			return Mathf.Pow(2f, -10f * (k -= 1f)) * Mathf.Sin((k - 0.1f) * (2f * Mathf.PI) / 0.4f) * 0.5f + 1f;
		}
	}


	/*
	 * Back easing: overshooting cubic easing: (s+1)*t^3 - s*t^2
	 */
	public class Back {
        /// <summary>
        /// s sets the overshoot depth; s2, used by InOut, is about 2.595.
        /// </summary>
        static float s = 1.70158f;
        /// <summary>
        /// Static initializers run in text order, so s must stay declared above s2 or s2 would be
        /// computed from 0.
        /// </summary>
        static float s2 =  s * 1.525f;

		public static float In (float k) {
			// The result is negative while k is below s / (s + 1), about 0.63; k = 0.5 gives 0.25
			// * (1.351 - 1.702), about -0.088.
			return k * k * ((s + 1f) * k - s);
		}

		public static float Out (float k) {
			return --k * k * ((s + 1f) * k + s) + 1f;
		}

		public static float InOut (float k) {
			if ((k *= 2f) < 1f) {
				return 0.5f * (k * k * ((s2 + 1f) * k - s2));
			}
			return 0.5f * ((k -= 2f) * k * ((s2 + 1f) * k + s2) + 2f);
		}
	}


	/*
	 * Bounce easing
	 */
	public class Bounce {  

		public static float In (float k) {
			// Bounce In is Out played backwards and flipped, so its bounces come at the start.
			return 1f - Out(1f - k);
		}

		public static float Out (float k) {
			// Four parabola pieces with 7.5625 = 2.75^2; the first reaches 1 at k = 1/2.75, and
			// later pieces dip to 0.75, 0.9375 and 0.984375, each a smaller bounce. k = 0.5 falls
			// in the second piece: 7.5625 * (0.5 - 0.5455)^2 + 0.75 is about 0.766.
			if (k < (1f / 2.75f)) {
				return 7.5625f * k * k;
			} else if (k < (2f / 2.75f)) {
				return 7.5625f * (k -= (1.5f / 2.75f)) * k + 0.75f;
			} else if (k < (2.5f / 2.75f)) {
				return 7.5625f * (k -= (2.25f / 2.75f)) * k + 0.9375f;
			} else {
				return 7.5625f * (k -= (2.625f / 2.75f)) * k + 0.984375f;
			}
		}

		public static float InOut (float k) {
			// Each half plays a full bounce at double speed, scaled into the lower or upper half
			// of the output.
			if (k < 0.5f) {
				return In(k * 2f) * 0.5f;
			}
			return Out(k * 2f - 1f) * 0.5f + 0.5f;
		}
	}
}
