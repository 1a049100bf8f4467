/*
 * Declares two enumerations: ColorScheme, a choice of four color variants, and ImageTypes, a flat
 * list of icon identifiers. Many ImageTypes come in families whose Blue, Gray and Green suffixes
 * match the ColorScheme names, with the unsuffixed member as the default variant.
 */
using System.Windows.Forms;

using Microsoft.Win32;
using System.Management;
using AxWMPLib;
using WMPLib;

using Dranovan.Utils;
using Dranovan.FormUtils;

namespace Dranovan.Fire
{
	/// <summary>
	/// Default is declared first, so it is the value 0 that a new or unset field of this type
	/// holds.
	/// </summary>
	public enum ColorScheme
	{
		Default,
		Blue,
		Gray,
		Green
	}
	/// <summary>
	/// Members get implicit values counting up from 0 in declaration order, so inserting or
	/// reordering entries renumbers every later member.
	/// </summary>
	public enum ImageTypes
	{
		Desktop, Computer, Server, FloppyDrive, FloppyDriveBlue, HardDrive,
		HardDriveBlue, CDDrive, CDDriveBlue, RemovableDrive, RemovableDriveBlue,
		NetworkDrive, NetworkDriveBlue, NetworkComputer, Web, Network, Folder, 
		FolderBlue, FolderGray, FolderGreen, FolderOpen, FolderOpenBlue,
		FolderOpenGray, FolderOpenGreen, HiddenFolder, HiddenFolderBlue, 
		HiddenFolderGray, HiddenFolderGreen, HiddenFolderOpen, HiddenFolderOpenBlue, 
		HiddenFolderOpenGray, HiddenFolderOpenGreen, NetworkFolder, NetworkFolderBlue, 
		NetworkFolderGray, NetworkFolderGreen, NetworkFolderOpen, NetworkFolderOpenBlue, 
		NetworkFolderOpenGray, NetworkFolderOpenGreen, MyDocuments, MyDocumentsBlue, 
		MyDocumentsGray, MyDocumentsGreen, MyDocumentsOpen, MyDocumentsOpenBlue, 
		MyDocumentsOpenGray, MyDocumentsOpenGreen, FavoritesFolder, FavoritesFolderBlue, 
		FavoritesFolderGray, FavoritesFolderGreen, MusicFolder, MusicFolderBlue, 
		MusicFolderGray, MusicFolderGreen, PhotosFolder, PhotosFolderBlue, 
		PhotosFolderGray, PhotosFolderGreen, VideosFolder, VideosFolderBlue, 
		VideosFolderGray, VideosFolderGreen, ShapesFolder, ShapesFolderBlue, 
		ShapesFolderGray, ShapesFolderGreen, ClassFolder, ClassFolderBlue, 
		ClassFolderGray, ClassFolderGreen, ClassFolderOpen, ClassFolderOpenBlue, 
		ClassFolderOpenGray, ClassFolderOpenGreen, ControlPanel, Favorites, 
		RecycleBin, DVD, CD, MusicCD, Categories, GreenTriangle, BlueSquare, BlueSquares,
		ThreeBlocks, Home, Mailbox, MailFolders, Inbox, SentItems, Tasks, Laptop, 
		PocketPC, PocketPC2, SCSIDrive, RogueRed, RogueBlue2, RogueBlue3, Rogue4, OrangeTriangle, Winamp, SoccerBall,
		TennisBall
		}
}
