using UnityEngine;

// The third maniac: the same AI as AIfollow under the name its callers use.
public class AIfollow3 : AIfollow {}
