/*
 * Installer run by the setup tooling. On install it creates an azcopy working folder under local
 * application data, and on uninstall it removes the program's folder there, with each method
 * calling the base method first.
 */
using System;
using System.Collections;
using System.Configuration.Install;
using System.IO;

namespace TelriRa
{
	[System.ComponentModel.RunInstaller(true)]
	public class Installer1 : Installer
	{
		private System.ComponentModel.IContainer components;

		public Installer1()
		{
			InitializeComponent();
		}

		//インストール時に実行するメソッド
		public override void Install(IDictionary stateSaver)
		{
			//base.Installを最初に持ってくる
			base.Install(stateSaver);

			// ユーザーディレクトリ配下にazcopy用の一時ディレクトリを作る
			var tempPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "TelriRa\\.azcopy");
			if (!Directory.Exists(tempPath))
			{
				try
				{
					// A failure to create the folder is ignored, so it does not abort the install.
					Directory.CreateDirectory(tempPath);
				}
				catch (Exception)
				{
				}
			}
		}

		//アンインストール時に実行するメソッド
		public override void Uninstall(IDictionary savedState)
		{
			//base.Uninstallを最初に持ってくる
			base.Uninstall(savedState);

			var appdata = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
			var tempPath = Path.Combine(appdata, "TelriRa\\.azcopy");
			var roamdir = Path.Combine(appdata, "TelriRa");
			if (Directory.Exists(tempPath))
			{
				try
				{
					// After deleting .azcopy, the code polls for up to 20 × 100 ms = 2 s until it
					// is gone, then removes the parent TelriRa folder. Nothing is deleted when
					// .azcopy is absent.
					int i = 0;
					Directory.Delete(tempPath, true);
					//最大2(秒)待ってみる
					for (i = 0; i < 20; i++)
					{
						System.Threading.Thread.Sleep(100);
						if(!Directory.Exists(tempPath))
						{
							break;
						}
					}

					Directory.Delete(roamdir, true);
					System.Threading.Thread.Sleep(100);
				}
				catch (Exception)
				{
					//稀に消しそこね対策
					System.Threading.Thread.Sleep(1000);
					// This is a single retry after a 1 s wait, and an exception here is not
					// caught, so it leaves Uninstall.
					Directory.Delete(roamdir, true);
				}
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}
	}
}
