/*
 * Wraps a FolderBrowserDialog that it owns and disposes. ShowDialog opens it rooted at My Computer
 * with no new-folder button, and DirectoryPath then reads the path chosen in it.
 */
using System;
using System.Windows.Forms;

namespace JALVEREN
{
	/// <summary>
	/// フォルダ選択ダイアログ
	/// </summary>
	class FolderBrowser : IDisposable
	{
		/// <summary>
		/// 開始位置
		/// </summary>
		public enum FolderID
		{
			MyComputer
		}

		private readonly FolderBrowserDialog dialog_ = new FolderBrowserDialog();

		public FolderID StartLocation { get; set; }

		/// <summary>
		/// 選択されたフォルダのパス
		/// </summary>
		public string DirectoryPath
		{
			get { return dialog_.SelectedPath; }
		}

		public DialogResult ShowDialog()
		{
			dialog_.RootFolder = Environment.SpecialFolder.MyComputer;
			dialog_.ShowNewFolderButton = false;
			return dialog_.ShowDialog();
		}

		public void Dispose()
		{
			dialog_.Dispose();
		}
	}
}
