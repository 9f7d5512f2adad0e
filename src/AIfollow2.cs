using UnityEngine;

// The second maniac: the same AI as AIfollow under the name its callers use.
public class AIfollow2 : AIfollow {}
