/*
 * Five friend-link kinds, numbered 0 to 4, followed by End as 5.
 */
using UnityEngine;

public enum FriendLinkKind
{
	PhoneConfirm,
	Addressbook,
	Facebook,
	Ongame,
	Invite,
	End
}
