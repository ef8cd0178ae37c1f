/*
 * Defines destinations as distinct power-of-two flags, so several can be combined in one value
 * with bitwise OR.
 */
using System;
[Flags]
public enum DiffusionPlatform
{
	Custom = 1,
	Facebook = 2,
	Twitter = 4,
	Weibo = 8,
	Message = 16,
	Mail = 32,
	Print = 64,
	Copy = 128,
	AssignToContact = 256,
	SaveToCameraRoll = 512,
	ReadingList = 1024,
	Flickr = 2048,
	Vimeo = 4096,
	TencentWeibo = 8192,
	AirDrop = 16384
}
