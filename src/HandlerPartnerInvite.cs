/*
 * Same shape as the other invite handlers: long id, bool status.
 */
using UnityEngine;

public delegate void HandlerPartnerInvite(long id, bool status);
