/*
 * Handler signature receiving a long id together with a bool status.
 */
using UnityEngine;

public delegate void HandlerMailInvite(long id, bool status);
