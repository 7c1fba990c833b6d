/*
 * Runs a cloud storage download or delete job behind a progress form, off the UI thread. The Load
 * handler starts one background thread that counts the target files in InitProcess, then walks the
 * selected files and folders and pushes each file through SetProcessQueue into a small bounded
 * queue. A manager thread takes entries out and runs each as a Task tied to one grid row, calling
 * DownloadExec or DeleteExec. All threads share Storage, whose Abort, IsAbort and AbortEvent stop
 * the job, and ProcessingPauseEvent, which holds every worker while a question dialog is open.
 * Azure downloads skip the queue and hand a name list to Storage.FileListDownload instead. Worker
 * threads change controls only through Invoke.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

using TalreTix;
using Amazon.S3;
using Microsoft.WindowsAzure.Storage;
using Microsoft.WindowsAzure.Storage.Blob;
using CalmeLix;
using Amazon.S3.Model;


namespace TelriRa
{
	public partial class ProcessingForm : Form
	{
		private enum ButtonPanel
		{
			None,
			Default,
			YesNo,
			Overwrite,
			Skip,
			Error
		}

		/// <summary>
		/// Indexes into dataGridViewDownload.Columns, so the order must match the FolderName,
		/// FileName, Progress order in which InitializeComponent adds the columns.
		/// </summary>
		private enum Columns
		{
			FolderName,
			FileName,
			Progress
		}

		/// <summary>
		/// A remembered answer to a conflict question. Skip is the first member, so a fresh
		/// ApplytoAllSelect holds Skip until a dialog stores something else; Stop is always stored
		/// together with a call to Storage.Abort.
		/// </summary>
		public enum Overwrites
		{
			Skip,
			Overwrite,
			Stop
		}

		/// <summary>
		/// One remembered answer per kind of conflict. While IsApplytoAll is true,
		/// ShowApplytoAllQuestion and OverwriteConfirm reuse SelectOverwrite without showing a
		/// dialog; IsHideOverwriteButton is passed through to the dialog.
		/// </summary>
		private class ApplytoAllSelect
		{
			public Overwrites SelectOverwrite;
			public bool IsApplytoAll;
			public bool IsHideOverwriteButton;
		}

		/// <summary>
		/// Fixed by the constructor used; decides the thread function, the per-file exec method and
		/// whether the progress column is shown.
		/// </summary>
		public enum ProcessingTypes {
			Download,
			Delete
		};
		private ProcessingTypes ProcessingType { get; set; }		/// 処理の種類

		/// <summary>
		/// Runs the whole job so the UI thread stays free to show dialogs and repaint.
		/// </summary>
		private Thread ProcessingThread { get; set; }				/// 処理スレッド

		private int CurrentHeight { get; set; }						/// アニメーション時に変化する高さを保持する

		/// <summary>
		/// Shared by every thread; its abort state is the single stop signal that every loop in
		/// this form checks.
		/// </summary>
		private ICloudStorage Storage { get; set; }					/// ストレージアクセスオブジェクト

		/// <summary>
		/// Starts signalled, meaning running. Reset pauses every thread waiting on it. It is also
		/// the lock object in ConfirmMessageDisplay.
		/// </summary>
		ManualResetEvent ProcessingPauseEvent { get; set; } = new ManualResetEvent(true);		/// ダウンロード停止要求のイベント

		/// <summary>
		/// Answer kept for an existing destination file with the same name; used both by
		/// DownloadExec and by OverwriteConfirm on the Azure path.
		/// </summary>
		private ApplytoAllSelect LastSameNameFileSelect;			/// 今までの選択要
		/// <summary>
		/// Answer kept for a read-only destination file, asked only after an overwrite was allowed.
		/// </summary>
		private ApplytoAllSelect LastReadonlyFileSelect;			/// 今までの選択要
		/// <summary>
		/// Answer kept for file names containing characters Windows rejects; created in Load with
		/// the overwrite button hidden.
		/// </summary>
		private ApplytoAllSelect LastInvalidCharsSelect;			/// 今までの選択要

		private StorageFolderInfo DownloadSourceFolder { get; set; }/// ダウンロード元のフォルダ
		private string DownloadDistPath { get; set; }				/// ダウンロード先のパス

		private StorageFolderInfo DeleteTargetFolder { get; set; }	/// 削除対象のフォルダ

		/// <summary>
		/// Each folder here is walked recursively, while each file in FileList lies directly in the
		/// source or target folder.
		/// </summary>
		private List<StorageFolderInfo> FolderList { get; set; }	/// 削除またはダウンロード対象のフォルダリスト
		private List<StorageFileInfo> FileList { get; set; }		/// 削除またはダウンロード対象のファイルリスト

		/// <summary>
		/// One queue entry: the storage folder path, the local destination folder (null for a
		/// delete) and the file's info.
		/// </summary>
		public class ProcessFileInfo
		{
			public string SrcPath { get; set; }			/// ダウンロードする元のパス
			public string DistPath { get; set; }		/// ダウンロード先のルートパス

			public StorageFileInfo SrcFileInfo { get; set; }	/// ファイルオブジェクト
		}

		/// <summary>
		/// Bounded by SetProcessQueue to twice the number of task slots; every access locks on the
		/// list itself.
		/// </summary>
		List<ProcessFileInfo> ProcessFileQueue = new List<ProcessFileInfo>();		/// ダウンロードまはた削除対象ファイル情報のキュー
		/// <summary>
		/// Set by the producer after adding an entry; wakes the manager thread's wait.
		/// </summary>
		AutoResetEvent QueuePutEvent = new AutoResetEvent(false);					/// キューに追加イベント
		/// <summary>
		/// Set after an entry is removed; wakes a producer that is blocked because the queue was
		/// full.
		/// </summary>
		AutoResetEvent QueueGetEvent = new AutoResetEvent(false);					/// キューから取得イベント

		/// <summary>
		/// Worker count: it is the number of grid rows, the number of Task slots and half the queue
		/// capacity. With 4, four rows show four files in flight and up to 8 more entries wait in
		/// the queue.
		/// </summary>
		private int ProgressNumbers { get; set; }				/// 進捗バー、ファイルリストの行数

		private int TotalFileCount { get; set; }				/// 総ファイル数
		/// <summary>
		/// A field rather than a property so Interlocked.Increment can take it by ref from several
		/// tasks at once.
		/// </summary>
		private int FileCounter;								/// 処理したファイル数

		private Thread ProcessManageThread { get; set; }		/// 処理管理スレッド
		/// <summary>
		/// Set by the processing thread once every file has been queued; the manager thread leaves
		/// after it has seen the flag and drained the queue.
		/// </summary>
		private bool IsQueueingComplate { get; set; }			/// キュー詰めが完了したかのフラグ

		private bool IsNormalState { get; set; }				/// アニメーション状態を示すフラグ
		/// <summary>
		/// Set from whichever thread catches a DisconnectException; public, so the form's owner can
		/// read it after the form closes.
		/// </summary>
		public bool IsDisconnected { get; set; }				/// ネットワーク切断を発生したフラグ
		/// <summary>
		/// Once true, ConfirmMessageDisplay returns false so no further dialog opens, and finished
		/// tasks stop refreshing the completed count.
		/// </summary>
		public bool IsAbortedError { get; set; }				/// 中止エラーが発生したフラグ

		/// <summary>
		/// A null slot is free; a slot's index is also the grid row that shows its file.
		/// </summary>
		private Task[] ProcessTask { get; set; }				/// ダウンロード/削除処理のタスク配列

		/// <summary>
		/// Folder paths are added after their contents have been queued, children before parents,
		/// and deleted in that order once every file task has finished.
		/// </summary>
		private List<string> DeleteFolderList = new List<string>();		/// 削除したフォルダのリスト

		/// <summary>
		/// ダウンロード処理用のコンストラクタ
		/// </summary>
		/// <param name="srcFolder"></param>
		/// <param name="distpath"></param>
		/// <param name="storage"></param>
		/// <param name="folderlist"></param>
		/// <param name="filelist"></param>
		public ProcessingForm(ICloudStorage storage, StorageFolderInfo srcFolder, string distpath,
			List<StorageFolderInfo> folderlist, List<StorageFileInfo> filelist, int downloads)
		{
			// Only fields are set here; no work starts until the Load event, which needs these
			// values and an Owner.
			this.ProcessingType = ProcessingTypes.Download;
			this.Storage = storage;
			this.DownloadSourceFolder = srcFolder;
			this.DownloadDistPath = distpath;
			this.FolderList = folderlist;
			this.FileList = filelist;
			// The caller's count becomes the number of parallel tasks and grid rows.
			this.ProgressNumbers = downloads;

			this.InitializeComponent();
		}

		/// <summary>
		/// 削除処理用のコンストラクタ
		/// </summary>
		/// <param name="storage"></param>
		/// <param name="targetFolder"></param>
		/// <param name="folderlist"></param>
		/// <param name="filelist"></param>
		public ProcessingForm(ICloudStorage storage, StorageFolderInfo targetFolder, 
			List<StorageFolderInfo> folderlist, List<StorageFileInfo> filelist, int deletes)
		{
			this.ProcessingType = ProcessingTypes.Delete;
			this.Storage = storage;
			// The download fields stay null on this path; the delete code never reads them.
			this.DeleteTargetFolder = targetFolder;
			this.FolderList = folderlist;
			this.FileList = filelist;
			this.ProgressNumbers = deletes;

			this.InitializeComponent();
		}

		/// <summary>
		/// フォームロード（アニメーションタイマーの開始）
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ProcessingForm_Load(object sender, EventArgs e)
		{
			ProcessingMessageForm.ShowPositon = null;

			// Set on the root panel so controls that inherit the font use the system message box
			// font.
			tableLayoutPanelRoot.Font = SystemFonts.MessageBoxFont;
			// DoubleBuffered is protected, so reflection turns it on for this panel instance,
			// whose label and progress bar repaint often.
			tableLayoutPanelTop.GetType().GetProperty("DoubleBuffered",
				BindingFlags.NonPublic | BindingFlags.Instance).SetValue(tableLayoutPanelTop, true, null);
			// Clears the designer's placeholder text before the first paint.
			labelTitle.Text = "";

			//////////////////////////////////////////////////////
			/// 削除処理とダウンロード処理の違いを反映

			// 進捗バー関連
			progressBarFile.Visible = false;			// 進捗バー非表示
			dataGridViewDownload.Visible = true;		// データグリッドビュー表示

			// Fresh answer stores for each run, each starting as Skip with IsApplytoAll off.
			this.LastSameNameFileSelect = new ApplytoAllSelect();
			// In performance-logging mode same-name files are answered without asking; since
			// SelectOverwrite is still its default Skip, existing files are skipped silently.
			if (Config.IsPerformanceLogout) {
				this.LastSameNameFileSelect.IsApplytoAll = true;
			}
			this.LastReadonlyFileSelect = new ApplytoAllSelect();
			// The overwrite choice is hidden because such a name cannot be written as it is.
			this.LastInvalidCharsSelect = new ApplytoAllSelect() { IsHideOverwriteButton = true };

			//////////////////////////////////////////////////////
			// TableLayoutPanel初期化

			tableLayoutPanelRoot.Margin = new Padding(0);
			// Designer margins and paddings are replaced by the values that FormLayout adds up, so
			// changing one here changes the computed form height.
			tableLayoutPanelRoot.Padding = new Padding(0);

			tableLayoutPanelTop.MinimumSize = new Size(0, 0);
			tableLayoutPanelTop.Margin = new Padding(0, 0, 0, 0);
			tableLayoutPanelTop.Padding = new Padding(16, 16, 16, 0);

			// Spacer row between the top and bottom panels; FormLayout adds the same height.
			tableLayoutPanelRoot.RowStyles[1].Height = 16;

			tableLayoutPanelBottom.Margin = new Padding(0);
			tableLayoutPanelBottom.Padding = new Padding(16, 8, 16, 8);

			// 色設定
			tableLayoutPanelRoot.BackColor = SystemColors.Window;
			// Designer colors are replaced by system colors at run time.
			tableLayoutPanelTop.BackColor = Color.Transparent;
			labelTitle.BackColor = Color.Transparent;
			tableLayoutPanelBottom.BackColor = SystemColors.Control;
			tableLayoutPanelDefaultButton.BackColor = Color.Transparent;

			//////////////////////////////////////////////////////
			/// データグリッドビューの初期化

			this.dataGridViewDownload.GetType().GetProperty("DoubleBuffered",
				BindingFlags.NonPublic | BindingFlags.Instance).SetValue(this.dataGridViewDownload, true, null);

			// Azure Storageからの一括ダウンロードはデータグリッドビューを非表示にする
			if (this.IsDownloadAzure() == true) {
				// The list download reports only an overall percentage, so per-file rows would
				// stay empty.
				this.dataGridViewDownload.Visible = false;
			}

			this.dataGridViewDownload.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
			// Only downloads have per-file progress; a delete hides the column and the other two
			// columns share the width.
			if (this.ProcessingType == ProcessingTypes.Download) {
				this.dataGridViewDownload.AutoResizeColumn((int)Columns.Progress);
			}
			else {
				this.dataGridViewDownload.Columns[(int)Columns.Progress].Visible = false;
			}
			this.dataGridViewDownload.Columns[(int)Columns.Progress].Resizable = DataGridViewTriState.False;
			// Sorting is off so rows keep their slot order; headers stay on one line.
			for (int i = 0; i < this.dataGridViewDownload.Columns.Count; i++) {
				this.dataGridViewDownload.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
				this.dataGridViewDownload.Columns[i].HeaderCell.Style.WrapMode = DataGridViewTriState.False;
			}

			// Adds ProgressNumbers empty rows, one per Task slot; SetDisplayFile later fills a row
			// by the slot index.
			this.dataGridViewDownload.Rows.Add(this.ProgressNumbers);
			// Sizes the grid to show every row without scrolling: header height, plus row height
			// times rows, plus top and bottom borders. With 4 rows of 21 px that is the header
			// plus 84 plus two border widths.
			this.dataGridViewDownload.Height = this.dataGridViewDownload.ColumnHeadersHeight;
			this.dataGridViewDownload.Height += this.dataGridViewDownload.RowTemplate.Height * this.dataGridViewDownload.Rows.Count;
			this.dataGridViewDownload.Height += SystemInformation.BorderSize.Height * 2;

			//////////////////////////////////////////////////////
			/// 各種プロパティ初期化

			this.labelTitle.Text = this.ProcessingType.DisplayName() + "の準備を行っています。";
			this.Text = this.ProcessingType.DisplayName() + "中";

			this.progressBarFile.Minimum = 0;
			// A Maximum of 0 keeps the bar empty until InitProcess knows the total.
			this.progressBarFile.Maximum = 0;		// データが分かったら剥がした時の幅で表示する。

			FormLayout();
			this.IsNormalState = false;

			// Centers over Owner, so the form must be shown with an owner set.
			this.Left = this.Owner.Left + (this.Owner.Width - this.Width) / 2;
			this.Top = this.Owner.Top + (this.Owner.Height - this.Height) / 2;

			//////////////////////////////////////////////////////
			/// 実処理スレッドの起動

			if (this.ProcessingType == ProcessingTypes.Download) {
				this.ProcessingThread = new Thread(DownloadThreadFunc);
			}
			else {
				this.ProcessingThread = new Thread(DeleteThreadFunc);
			}

			// A background thread does not keep the process alive when the application exits.
			this.ProcessingThread.IsBackground = true;
			this.ProcessingThread.Start();
		}

		/// <summary>
		/// Microsoft Azureからのファイルリスト（azcopy）ダウンロードかどうか
		/// </summary>
		/// <returns></returns>
		private bool IsDownloadAzure()
		{
			// True only for a download from an Azure account; Azure deletes still go through the
			// per-file queue.
			if ((this.Storage.Account.Type == AccountTypes.MSAzure) && (this.ProcessingType == ProcessingTypes.Download)) {
				return true;
			}
			else {
				return false;
			}
		}

		/// <summary>
		/// 初期処理（対象ファイル数のカウント）
		/// </summary>
		/// <param name="checkFolder"></param>
		/// <returns></returns>
		private bool InitProcess(StorageFolderInfo checkFolder)
		{
			// Folder that holds the FileList entries; their full paths are built from it.
			var fullpath = this.Storage.GetFullPath(checkFolder);

			// ファイル数
			this.TotalFileCount = 0;
			// Both counters restart at zero for this run.
			this.FileCounter = 0;

			var watch = new Stopwatch();
			watch.Start();
			try {
				// Azure Storageからの一括ダウンロード
				if (this.IsDownloadAzure() == true) {
					// 準備中状態表示
					this.Invoke(new Action(() => {
						// WaitOne(0) tests the event without blocking, so the label changes only
						// while no dialog has paused the job.
						if (this.ProcessingPauseEvent.WaitOne(0) == true) {
							this.labelTitle.Text = string.Format("{0}の準備を行っています。", this.ProcessingType.DisplayName());
						}
						this.progressBarFile.Minimum = 0;
						// FileListDownload reports percentages, so the bar runs 0 to 100 instead
						// of counting files.
						this.progressBarFile.Maximum = 100;			// 処理中は100(%)で表示
					}));

					// The Azure path counts nothing; it only checks that the first listed file, or
					// else the first listed folder, exists.
					bool isTargetExists = false;
					if (this.FileList.Count > 0) {
						isTargetExists = this.Storage.IsFileExists(
								this.Storage.PathCombine(fullpath, this.FileList[0].FileName), this.FileList[0].HistoryID);
					}
					else if (this.FolderList.Count > 0) {
						isTargetExists = this.Storage.IsFolderExists(this.FolderList[0]);
					}
					if (isTargetExists == false) {
						// ファイル/フォルダが見つからなければ処理終了
						if (this.Storage.IsAbort) {
							this.ProcessEndState();
						}
						else {
							this.ShowAbortedError("ダウンロード対象のファイルまたはフォルダが見つかりません。\n" +
								"ダウンロードを中止します。", "", null, null);
						}
						return false;
					}
				}
				else {
					// ファイル指定の場合
					if (this.FileList.Count > 0) {
						// Each listed file is checked and counted in turn, honoring pause and
						// abort between files.
						foreach (var sfi in this.FileList) {
							// ポーズチェック
							this.ProcessingPauseEvent.WaitOne();
							if (this.Storage.IsAbort) {
								this.ProcessEndState();
								return false;
							}

							if (this.Storage.IsFileExists(this.Storage.PathCombine(fullpath, sfi.FileName), sfi.HistoryID) == false) {
								if (this.Storage.IsAbort) {
									this.ProcessEndState();
								}
								else {
									this.ShowAbortedError("下記のファイルが見つかりません。\n" +
										this.ProcessingType.DisplayName() + "を中止します。", "", this.Storage.PathCombine(this.Storage.DisplayRootPath, fullpath), sfi.FileName);
								}
								return false;
							}
							

							// e.g. three listed files, all present, leave TotalFileCount at 3
							// before folders are counted.
							this.TotalFileCount++;

							// 準備中状態表示
							this.Invoke(new Action(() => {
								if (this.ProcessingPauseEvent.WaitOne(0) == true) {
									this.labelTitle.Text = string.Format("{0}の準備を行っています。（対象ファイル数 {1})",
										this.ProcessingType.DisplayName(), this.TotalFileCount);
								}
							}));
						}
					}

					// フォルダ指定の場合
					if (this.FolderList.Count > 0) {
						foreach (var sfi in this.FolderList) {
							// A missing folder ends the whole job with an aborted error instead of
							// being skipped.
							if (this.Storage.IsFolderExists(sfi) == false) {
								this.ShowAbortedError("下記のフォルダーが見つかりません。\n" +
									this.ProcessingType.DisplayName() + "を中止します。", "", this.Storage.PathCombine(this.Storage.DisplayRootPath, this.Storage.GetFullPath(sfi)), null);
								return false;
							}

							// The callback adds each count as Storage reports it and then blocks
							// while paused, so a cancel question can halt counting of a large
							// tree.
							this.Storage.FileCountInFolder(sfi, (cnt) => {
								this.TotalFileCount += cnt;

								// 準備中状態表示
								this.Invoke(new Action(() => {
									if (this.ProcessingPauseEvent.WaitOne(0) == true) {
										this.labelTitle.Text = string.Format("{0}の準備を行っています。（対象ファイル数 {1})",
											this.ProcessingType.DisplayName(), this.TotalFileCount);
									}
								}));
								this.ProcessingPauseEvent.WaitOne();
							});
							// Abort is checked once each folder's count finishes.
							if (this.Storage.IsAbort) {
								this.ProcessEndState();
								return false;
							}
						}
					}

					this.Invoke(new Action(() => {
						// 進捗バーは正確なファイル数が分かったらセットする
						this.progressBarFile.Minimum = 0;
						// The bar's Maximum now equals the number of files to process, matching
						// FileCounter's range.
						this.progressBarFile.Maximum = this.TotalFileCount;
					}));
				}
			}
			catch (DisconnectException ex) {
				// Marks the disconnect before the aborted-error dialog closes the form; the method
				// then reports failure.
				this.IsDisconnected = true;
				// 結果表示
				this.ShowAbortedError("通信の切断を検出しました。\n" +
					ProcessingType.DisplayName() + "を中止します。", ex.Message, null, null);
				return false;
			}
			watch.Stop();
			// Elapsed counting time is logged only on the success path.
			if (Config.IsPerformanceLogout) {
				Trace.WriteLine("ファイルカウントにかかった時間 : " + watch.ElapsedMilliseconds.ToString());
			}
			return true;
		}

		/// <summary>
		/// 処理管理スレッド
		/// </summary>
		private void ProcessManageThreadFunc()
		{
			// Shows 0 of the total and resizes the form before the first file is handed out.
			this.Invoke(new Action(() => {
				ShowComplateFileCount();
				FormLayout();
			}));

			// WaitAny returns 0 when AbortEvent is signalled, ending the loop; with the 100 ms
			// timeout it also returns WaitTimeout, so the queue is polled even when a put signal
			// was already consumed.
			WaitHandle[] handles = new WaitHandle[] { this.Storage.AbortEvent, this.QueuePutEvent };
			
			while (WaitHandle.WaitAny(handles, 100) != 0) {
				// Read before the queue is drained, so a file queued just before the flag was set
				// is still handed out.
				bool isQueueingComplate = this.IsQueueingComplate;
				// Drains the queue, starting one Task per entry as slots free up.
				while (true) {
					// Blocks while a dialog is open, so no new file starts meanwhile.
					this.ProcessingPauseEvent.WaitOne();
					if (this.Storage.IsAbort) {
						break;
					}
					// Null means the queue is empty for now; the outer loop waits for more.
					var queue = GetProcessQueue();
					if (queue == null) {
						break;
					}
					// 空いているスレッドを探す
					while (!this.Storage.IsAbort) {
						// Array.IndexOf with null finds the first free slot, or -1 when all are
						// busy.
						int idx = Array.IndexOf(this.ProcessTask, null);
						// With no free slot, the else branch blocks on Task.WaitAny, which returns
						// the index of a finished task, and clears that slot. e.g. slots 0 to 2
						// busy and slot 1 finishes: slot 1 becomes null and the next pass picks
						// it. WaitAny is reached only when no slot is null.
						if (idx != -1) {
							this.Invoke(new Action(() => {
								// The row shows the file before its task starts, keeping row index
								// and task slot paired.
								SetDisplayFile(idx, this.Storage.PathCombine(queue.SrcPath, queue.SrcFileInfo.FileName));
							}));
							// idx and queue are declared inside the loops, so each task captures
							// its own row and entry.
							this.ProcessTask[idx] = Task.Run(() => {
								if (this.ProcessingType == ProcessingTypes.Download) {
									DownloadExec(idx, queue);
								}
								else {
									DeleteExec(idx, queue);
								}
								// After an aborted error the form is closing, so the count refresh
								// is skipped.
								if (this.IsAbortedError == false) {
									this.Invoke(new Action(() => { ShowComplateFileCount(); }));
								}
							});
							break;
						}
						else {
							// 空きを待つ
							this.ProcessTask[Task.WaitAny(this.ProcessTask)] = null;
						}
					}
				}
				// The flag was read before this drain, so leaving here after queueing completed
				// means every queued entry has been started.
				if (this.Storage.IsAbort || isQueueingComplate) {
					break;
				}
			}

			// Waits for the tasks still in their slots; finished ones in the array return at once.
			Task.WaitAll((from x in this.ProcessTask where x != null select x).ToArray());
		}

		/// <summary>
		/// Called by the processing thread for every file; blocks while the queue is full.
		/// </summary>
		public void SetProcessQueue(string srcpath, string distpath, StorageFileInfo srcFileInfo)
		{
			WaitHandle[] handles = new WaitHandle[] { this.Storage.AbortEvent, this.QueueGetEvent };
			// Retries after each QueueGetEvent; when AbortEvent wins, WaitAny returns 0 and the
			// method returns without adding the entry, so callers check IsAbort afterwards.
			do {
				lock (this.ProcessFileQueue) {
					// Capacity is twice the slot count, e.g. 4 slots allow 8 waiting entries; a
					// full queue throttles folder listing to the pace of the tasks.
					if (this.ProcessFileQueue.Count < this.ProcessTask.Length * 2) {
						this.ProcessFileQueue.Add(new ProcessFileInfo() { SrcPath = srcpath, DistPath = distpath, SrcFileInfo = srcFileInfo });
						this.QueuePutEvent.Set();
						break;
					}
				}
			} while (WaitHandle.WaitAny(handles) != 0);
		}

		/// <summary>
		/// Takes the oldest entry, first in first out, or returns null when the queue is empty.
		/// </summary>
		private ProcessFileInfo GetProcessQueue()
		{
			lock (this.ProcessFileQueue) {
				if (this.ProcessFileQueue.Count > 0) {
					var ret = this.ProcessFileQueue[0];
					this.ProcessFileQueue.RemoveAt(0);
					// Lets a blocked producer try again.
					this.QueueGetEvent.Set();
					return ret;
				}
				else {
					return null;
				}
			}
		}

		/// <summary>
		/// Exists only in performance-logging mode; created and disposed by the thread functions.
		/// </summary>
		private System.Threading.Timer ProgressTimer { get; set; }
		private Stopwatch ProgressWatch { get; set; }

		/// <summary>
		/// Static timer callback: the form arrives as the state object, and each call writes one
		/// trace line with elapsed time and files done.
		/// </summary>
		private static void ProgressTimerCallback(object args)
		{
			var pf = args as ProcessingForm;
			Trace.WriteLine(DateTime.Now.ToString("MM/dd HH:mm:ss") + "\t" + pf.ProgressWatch.ElapsedMilliseconds.ToString() + "\t" + pf.FileCounter.ToString());
		}

		/// <summary>
		/// ダウンロード処理スレッド
		/// </summary>
		private void DownloadThreadFunc()
		{
			// A root folder cannot be downloaded from a LocalPC account; the job ends before any
			// counting.
			if((this.FolderList.Count > 0) && this.FolderList[0].IsRoot) {
				if(this.Storage.Account.Type == AccountTypes.LocalPC) {
					this.ShowAbortedError("LocalPCではルートを指定することは出来ません。\n" +
						ProcessingType.DisplayName() + "を中止します。", "", null, null);
					return;
				}
			}

			if (Config.IsPerformanceLogout) {
				this.ProgressWatch = new Stopwatch();
				this.ProgressWatch.Start();
				int period = 10 * 60 * 1000; // 10分
				// Due time and period are both 10 minutes, so the first line is written after 10
				// minutes.
				this.ProgressTimer = new System.Threading.Timer(ProgressTimerCallback, this, period, period);
				Trace.WriteLine("------ダウンロード開始(" + this.ProgressNumbers.ToString() + "個同時)");
			}

			// False means InitProcess already showed the end or error dialog, so only the cleanup
			// below runs.
			if (this.InitProcess(this.DownloadSourceFolder)) {
				// do-while(false) lets the Azure branch break past the queue setup to the shared
				// cleanup.
				do {
					// Azure Storageからの一括ダウンロード処理
					if (this.IsDownloadAzure() == true) {
						this.AzcFileListDownload();
						break;
					}

					// Raises the pool's minimum worker threads to the slot count so all tasks can
					// start at once; the IO minimum is kept.
					int min, io;
					ThreadPool.GetMinThreads(out min, out io);
					ThreadPool.SetMinThreads(this.ProgressNumbers, io);
					this.ProcessTask = new Task[this.ProgressNumbers];
					// The manager must run before files are queued, or a full queue would never
					// drain.
					this.ProcessManageThread = new Thread(ProcessManageThreadFunc);
					this.ProcessManageThread.IsBackground = true;
					this.ProcessManageThread.Start();

					Trace.WriteLine(DateTime.Now.ToString("MM/dd HH:mm:ss") + "\t経過時間(ms)\tファイル数");

					var watch = new Stopwatch();
					watch.Start();

					// ファイル指定の場合
					if (this.FileList.Count > 0) {
						// Listed files are queued first, then each folder tree.
						DownloadFile(this.Storage.GetFullPath(this.DownloadSourceFolder),
												this.DownloadDistPath, this.FileList);
					}

					// フォルダ指定の場合
					if (this.FolderList.Count > 0) {
						foreach (var sfi in this.FolderList) {
							if (this.Storage.IsAbort) {
								break;
							}
							DownloadFolder(sfi, this.DownloadDistPath);
						}
					}
					// Set only after the last file is queued; Join then waits for the manager,
					// which itself waits for all tasks.
					this.IsQueueingComplate = true;
					this.ProcessManageThread.Join();

					watch.Stop();
					if (Config.IsPerformanceLogout) {
						Trace.WriteLine("全ファイルのダウンロードにかかった時間 : " + watch.ElapsedMilliseconds.ToString());
					}

					// The result dialog appears only after all tasks have finished.
					this.ProcessEndState();
				} while (false);
			}
			// Runs on every path, including a failed InitProcess.
			if (this.ProgressWatch != null) {
				this.ProgressWatch.Stop();
			}
			if (this.ProgressTimer != null) {
				this.ProgressTimer.Dispose();
				this.ProgressTimer = null;
			}
		}

		/// <summary>
		/// ファイルリストダウンロード用テンポラリファイル作成
		/// </summary>
		/// <param name="swTemp"></param>
		/// <returns>null=ファイル作成に失敗</returns>
		private string makeTempListFile(ref StreamWriter swTemp)
		{
			// Loops until a random name with the fixed prefix and a .txt extension does not yet
			// exist in the temp folder.
			string fName;
			// ファイルがぶつからなくなるまでループ
			do {
				string fnameTemp = @"nsrfl-" + Path.ChangeExtension(Path.GetRandomFileName(), @"txt");
				fName = Path.Combine(Path.GetTempPath(), fnameTemp);
			} while (File.Exists(fName) == true);
			try {
				// On success the caller owns swTemp and must close it; on failure both swTemp and
				// the return value are null.
				swTemp = File.CreateText(fName);
			}
			catch (Exception) {
				swTemp = null;
				return null;
			}
			return fName;
		}

		/// <summary>
		/// Azure download path: writes the selection as a list, runs one FileListDownload call,
		/// shows the result and closes the form.
		/// </summary>
		private void AzcFileListDownload()
		{
			var fullpath = this.Storage.GetFullPath(DownloadSourceFolder);

			// ファイルリスト作成
			string flistFpn;
			StorageFileInfo flistSfi = null;		// 1ファイルのみダウンロードの場合はfpnではないためセット

			// ルートフォルダー指定の時はnullを渡す
			if (FolderList.Count > 0 && FolderList[0].IsRoot == true) {
				// A root folder selection passes a null list path.
				flistFpn = null;
			}
			else if (FileList.Count == 1 && FolderList.Count == 0) {
				// A single file passes an empty list path and the file itself in flistSfi.
				flistFpn = string.Empty;
				flistSfi = FileList[0]; // fpnではないためセット
			}
			else {
				// Any other selection writes file names, then folder names, one per line into a
				// temp list.
				StreamWriter swTemp = null;
				flistFpn = this.makeTempListFile(ref swTemp);
				if (string.IsNullOrEmpty(flistFpn)) {
					this.ShowAbortedError("ダウンロードリストファイル生成でエラーが発生しました。\n" +
						ProcessingType.DisplayName() + "を中止します。", "", null, null);
					return;
				}
				if (FileList.Count > 0) {
					foreach (var sfi in FileList) {
						swTemp.WriteLine(sfi.FileName);
					}
				}
				if (FolderList.Count > 0) {
					foreach (var sfi in FolderList) {
						swTemp.WriteLine(sfi.DirectoryName);
					}
				}
				// Closed so the list is flushed before FileListDownload reads it.
				swTemp.Close();
			}

			// ダウンロード中状態表示
			this.Invoke(new Action(() => {
				this.labelTitle.Text = "ダウンロードしています。";
				progressBarFile.Visible = true;
				FormLayout();
			}));

			// azcopy処理結果格納クラス
			var azcRes = new AzcopyResult() { NumComplete = -1, NumFail = -1, NumSkip = -1, FpnLog = string.Empty };
			// The -1 values mark results the download never reported.
			azcRes.EndStatus = -1;
			azcRes.FailMsg = string.Empty;

			// ダウンロード実行
			this.DownloadFileList(flistFpn, flistSfi, fullpath, this.DownloadDistPath, azcRes);

			// ダウンロード終了状態表示
			this.AzcProcessEndState(azcRes, true);

			// 使用したリストファイルを削除
			if (!string.IsNullOrEmpty(flistFpn) && File.Exists(flistFpn)) {
				// The temp list is removed afterwards and a failed delete is ignored; null and
				// empty paths never created a file.
				try {
					File.Delete(flistFpn);
				}
				catch (Exception) {
					;
				}
			}
		}

		/// <summary>
		/// 読み込んだファイルリストのダウンロード実施
		/// </summary>
		/// <param name="fpn"></param>
		/// <param name="sfi"></param>
		/// <param name="srcPath"></param>
		/// <param name="dstPath"></param>
		/// <param name="azcRes"></param>
		private void DownloadFileList(string fpn, StorageFileInfo sfi, string srcPath, string dstPath, AzcopyResult azcRes)
		{
			// Progress n arrives as a percent for the bar; the overwrite callback runs
			// OverwriteConfirm on the UI thread through Invoke and returns its character code to
			// the storage call.
			this.Storage.FileListDownload(srcPath, sfi, fpn,
				dstPath, Config.DownloadTimeout, Config.DownloadRetry, this.ProcessingPauseEvent, (n) => {
					this.Invoke(new Action(() => {
						this.progressBarFile.Value = n;
					}));
				}, (sFolder, sFile) => {
					// 'N' is only the starting value; Invoke runs synchronously, so ret holds
					// OverwriteConfirm's answer when it returns.
					int ret = (int)'N';
					this.Invoke(new Action(() => {
						ret = this.OverwriteConfirm(sFolder, sFile);
					}));
					return ret;
				}, azcRes);

			// ダウンロード中状態表示
			if (!this.IsAbortedError && !this.Storage.IsAbort) {
				// Restores the status text after any dialog while the job is still running.
				this.Invoke(new Action(() => {
					this.labelTitle.Text = "ダウンロードしています。";
				}));
			}
		}

		/// <summary>
		/// 上書き確認
		/// </summary>
		/// <param name="sFolder"></param>
		/// <param name="sFile"></param>
		/// <returns></returns>
		private int OverwriteConfirm(string sFolder, string sFile)
		{
			// Returns -1 when the job is already stopping. Otherwise the stored answer maps to a
			// code: 'A' overwrite all, 'Y' overwrite this one, 'L' skip all, 'N' skip this one,
			// 'Z' stop after aborting the storage.
			if (this.IsAbortedError == true) {
				return -1;
			}
			if (this.Storage.IsAbort == true) {
				return -1;
			}

			var srcPath = this.Storage.GetFullPath(DownloadSourceFolder);
			var dstPath = this.DownloadDistPath;

			// 選択対象パス(表示用)
			string srcDir = this.Storage.PathCombine(this.Storage.DisplayRootPath, srcPath);
			// サブディレクトリ抽出
			if (sFolder.StartsWith(dstPath)) {
				// Removes the destination root to get the relative subfolder, then swaps
				// backslashes for the storage delimiter. e.g. with PathDelimiter '/', sFolder
				// C:\dl\a\b under C:\dl gives /a/b appended to the source display path.
				var subdir = sFolder.Remove(0, dstPath.Length);
				if (string.IsNullOrEmpty(subdir) == false) {
					srcDir = this.Storage.PathCombine(srcDir, subdir.Replace('\\', this.Storage.PathDelimiter));
				}
			}

			// A folder with the file's name gets a skip-or-cancel question instead of the
			// overwrite dialog.
			DirectoryInfo di = new DirectoryInfo(Path.Combine(sFolder, sFile));
			if (di.Exists == true) {
				this.ShowSkipCancelQuestion(srcDir, sFile, "下記ファイルと同名のフォルダーがダウンロード先に存在します。\n" +
						"どう致しますか？", string.Empty);
			}
			else if (this.LastSameNameFileSelect.IsApplytoAll == false) {
				// Asked only while no apply-to-all answer is stored; the answer is saved for later
				// calls.
				this.Invoke(new Action(() => {
					var result = ProcessingMessageForm.ShowDialog(this, ProcessingMessageForm.ButtonPanels.Overwrite, MessageBoxIcon.Question,
						"同名のファイルがダウンロード先に存在します。\n" +
						"どう致しますか？", "",
						srcDir, sFile, false, this.LastSameNameFileSelect.IsHideOverwriteButton);
					this.LastSameNameFileSelect.IsApplytoAll = result.HasFlag(ProcessingMessageForm.ResultCodes.ApplytoAll);
					if (result.HasFlag(ProcessingMessageForm.ResultCodes.Overwrite)) {
						this.LastSameNameFileSelect.SelectOverwrite = ProcessingForm.Overwrites.Overwrite;
					}
					else if (result.HasFlag(ProcessingMessageForm.ResultCodes.Skip)) {
						this.LastSameNameFileSelect.SelectOverwrite = ProcessingForm.Overwrites.Skip;
					}
					else {
						this.LastSameNameFileSelect.SelectOverwrite = ProcessingForm.Overwrites.Stop;
					}
				}));
			}

			// 上書き判定
			if (this.LastSameNameFileSelect.SelectOverwrite == ProcessingForm.Overwrites.Overwrite) {
				// 上書き可
				return (this.LastSameNameFileSelect.IsApplytoAll) ? (int)'A' : (int)'Y';
			}
			else if (this.LastSameNameFileSelect.SelectOverwrite == ProcessingForm.Overwrites.Skip) {
				// スキップ
				return (this.LastSameNameFileSelect.IsApplytoAll) ? (int)'L' : (int)'N';
			}
			else {
				// 処理中止
				this.Storage.Abort();
				return (int)'Z';
			}
		}

		/// <summary>
		/// 終了ステータスの表示（once）
		/// </summary>
		private void AzcProcessEndState(AzcopyResult azcRes, bool fClose = true)
		{
			try {
				this.Invoke(new Action(() => {
					string title;
					string errorlog = string.Empty;
					var msgIcon = MessageBoxIcon.Asterisk;
					// The label and full bar change only on success; the title reflects whether
					// the job was aborted.
					if (!this.Storage.IsAbort) {
						this.labelTitle.Text = "ダウンロード完了";
						this.progressBarFile.Value = this.progressBarFile.Maximum;
						title = "ダウンロードが完了しました。";
					}
					else {
						title = "ダウンロードを中止しました。";
					}
					// EndStatus 999 overrides the success or abort title with a failure message,
					// plus FailMsg when present.
					if (azcRes.EndStatus == 999) {
						// 強制終了
						msgIcon = MessageBoxIcon.Exclamation;
						title = "ダウンロード処理に失敗しました。";
						if (!string.IsNullOrEmpty(azcRes.FailMsg)) {
							title += string.Format("\r\n({0})", azcRes.FailMsg);
						}
					}
					else if (azcRes.NumFail > 0) {
						// Failed files give a warning with their count, with the log path attached
						// only if that file exists.
						msgIcon = MessageBoxIcon.Exclamation;
						title = "ダウンロードに失敗したファイルがあります。ダウンロード先をご確認ください。\r\n";
						title += string.Format("失敗ファイル数：{0}", azcRes.NumFail);
						if (File.Exists(azcRes.FpnLog)) {
							errorlog = azcRes.FpnLog;
						}
					}

					// 結果表示
					MessageBoxForm.ShowDialogErrLog(this, title, errorlog, MessageBoxFormButtons.OK, msgIcon, "結果");
				}));
			}
			catch (Exception) {
				// Errors while showing the result are ignored; the finally block still closes the
				// form when fClose is true.
				;
			}
			finally {
				if (fClose) {
					this.Invoke(new Action(() => {
						Close();
					}));
				}
			}
		}

		/// <summary>
		/// フォルダのダウンロード
		/// </summary>
		/// <param name="srcFolderInfo"></param>
		/// <param name="distpath"></param>
		private void DownloadFolder(StorageFolderInfo srcFolderInfo, string distpath)
		{
			// ポーズチェック
			this.ProcessingPauseEvent.WaitOne();
			// Checked at every recursion level, so an abort stops the descent.
			if (this.Storage.IsAbort) {
				return;
			}

			var sourcePath = this.Storage.GetFullPath(srcFolderInfo);
			try {
				// A folder that vanished after counting is skipped silently.
				if(this.Storage.IsFolderExists(srcFolderInfo) == false) {
					return;
				}
			}
			catch(DisconnectException ex) {
				this.IsDisconnected = true;
				// 結果表示
				this.ShowAbortedError("通信の切断を検出しました。\n" +
					ProcessingType.DisplayName() + "を中止します。", ex.Message, null, null);
				return;
			}
			string distPath = "";
			var fileName = srcFolderInfo.DirectoryName;
			if (srcFolderInfo.IsRoot) {
				// A root folder's local name drops the storage's root prefix.
				fileName = this.Storage.RemoveRootPrifix(srcFolderInfo.DirectoryName);
			}
			distPath = Path.Combine(distpath, fileName);

			char[] invalidFileNameChars = Path.GetInvalidFileNameChars();
			// The whole subtree is skipped after the question, whatever the answer; Cancel also
			// aborts the job.
			if (fileName.IndexOfAny(invalidFileNameChars) >= 0) {
				this.ShowSkipCancelQuestion(this.Storage.PathCombine(this.Storage.DisplayRootPath, sourcePath), null,
						"Windowsではフォルダー名として使用出来ない文字が使われています。\n" +
						"どう致しますか？");
				return;
			}
			else if (File.Exists(distPath)) {
				// The same holds for a file that occupies the folder's local name.
				this.ShowSkipCancelQuestion(this.Storage.PathCombine(this.Storage.DisplayRootPath, sourcePath), null,
						"下記フォルダーと同名のファイルがダウンロード先に存在します。\n" +
						"どう致しますか？");
				return;
			}
			try {
				var di = new DirectoryInfo(distPath);
				if (di.Exists == false) {
					Directory.CreateDirectory(distPath);
				}
			}
			catch (Exception ex) {
				// Creation errors are reported with the exception text and the subtree is skipped.
				this.ShowSkipCancelQuestion(this.Storage.PathCombine(this.Storage.DisplayRootPath, sourcePath), null,
						"フォルダーの作成が出来ません。\n" +
						"どう致しますか？", ex.Message);
				return;
			}

			var watch = new Stopwatch();
			watch.Start();

			var folderlist = new List<StorageFolderInfo>();
			// The callback runs per batch of entries: files are queued at once, which may block on
			// a full queue, subfolders are collected, and returning false stops the listing after
			// an abort.
			this.Storage.GetFolderAndFileList(srcFolderInfo, 1000, (subfolders, filelist) => {
				// ファイルのダウンロード
				this.DownloadFile(sourcePath, distPath, filelist);

				// フォルダリストの結合
				folderlist.AddRange(subfolders);

				// 結果で返却（この後に配下のフォルダ取得）
				return (this.Storage.IsAbort == false);
			});

			// サブフォルダのダウンロード　※ゴミファイル（フォルダ名が変なファイル）はここに来る前に弾いている
			foreach (var sfi in folderlist) {
				// Subfolders are processed depth-first after all of this folder's files are
				// queued.
				if (this.Storage.IsAbort) {
					break;
				}
				DownloadFolder(sfi, distPath);
			}
			watch.Stop();
		}

		/// <summary>
		/// ファイル処理
		/// </summary>
		/// <param name="srcpath"></param>
		/// <param name="distpath"></param>
		private void DownloadFile(string srcpath, string distpath, List<StorageFileInfo> filelist)
		{
			// ファイルのダウンロード
			foreach (var sfi in filelist) {
				// ポーズチェック
				this.ProcessingPauseEvent.WaitOne();
				// Abort is checked before and after the enqueue, which may block.
				if (this.Storage.IsAbort) {
					return;
				}

				// ダウンロード実行クラスへ渡す
				SetProcessQueue(srcpath, distpath, sfi);

				if (this.Storage.IsAbort) {
					return;
				}
			}
		}

		/// <summary>
		/// ダウンロードの実動作（スレッドで呼ばれる）
		/// </summary>
		private void DownloadExec(int rowIndex, ProcessFileInfo dfi)
		{
			// Runs on a pool task for grid row rowIndex; writes status text into that row's
			// progress cell and may pause the whole job for a question dialog.
			var srcpath = dfi.SrcPath;
			var distpath = dfi.DistPath;
			var srcfi = dfi.SrcFileInfo;
			var fileName = srcfi.FileName;
			var srcfpn = this.Storage.PathCombine(srcpath, fileName);
			StorageFileInfo sfi = null;
			try {
				// Downloadはラウンド処理とかで最新のファイルになっている可能性もあるので再度取得する。
				sfi = this.Storage.GetFileInfo(srcfpn, srcfi.HistoryID, true);
				if (this.Storage.IsAbort) {
					return;
				}
				// The file is gone since listing: it is marked NoFile and counted as done.
				if (sfi == null) {
					this.Invoke(new Action(() => { this.dataGridViewDownload[(int)Columns.Progress, rowIndex].Value = "NoFile"; }));
					Interlocked.Increment(ref this.FileCounter);
					return;
				}

				// 予め転送先ディスクの空きを調べる
				try {
					// Compares free space on the destination drive with the listed size; a full
					// drive ends this file with a continuable error, and errors reading the drive
					// skip the check.
					var di = new System.IO.DriveInfo(Path.GetPathRoot(distpath));
					if (di.AvailableFreeSpace < srcfi.Length) {
						this.Invoke(new Action(() => { this.dataGridViewDownload[(int)Columns.Progress, rowIndex].Value = "DiskFull"; }));
						this.ShowCanContinueError("下記のファイルのダウンロード処理に失敗しました。",
							"ダウンロード先に十分な領域がありません。", this.Storage.PathCombine(this.Storage.DisplayRootPath, srcpath), fileName);
						return;
					}
				}
				catch (Exception) {
					;
				}

				// isOk carries through each check; any false skips the download.
				bool isOk = true;
				
				var invalidFileNameChars = System.IO.Path.GetInvalidFileNameChars();
				if (fileName.IndexOfAny(invalidFileNameChars) >= 0) {
					this.Invoke(new Action(() => { this.dataGridViewDownload[(int)Columns.Progress, rowIndex].Value = "ファイル名不正"; }));
					// Asks with the invalid-name answer store, whose dialog has no overwrite
					// button.
					isOk = this.ShowApplytoAllQuestion("Windowsではファイル名として使用出来ない文字が使われています。\n" +
							"どう致しますか？", this.Storage.PathCombine(this.Storage.DisplayRootPath, srcpath), fileName, this.LastInvalidCharsSelect);
				}

				var distfpn = Path.Combine(distpath, fileName);
				if (isOk) {
					try {
						var fiDist = new FileInfo(distfpn);
						// An existing file asks with the same-name store, then a read-only one
						// asks again; an allowed read-only file has the attribute cleared before
						// download.
						if (fiDist.Exists == true) {
							this.Invoke(new Action(() => { this.dataGridViewDownload[(int)Columns.Progress, rowIndex].Value = "同名ファイル"; }));
							isOk = this.ShowApplytoAllQuestion("同名のファイルがダウンロード先に存在します。\n" +
									"どう致しますか？", this.Storage.PathCombine(this.Storage.DisplayRootPath, srcpath), fileName, this.LastSameNameFileSelect);
							if (isOk) {
								try {
									FileAttributes backatr = File.GetAttributes(distfpn);
									if ((backatr & FileAttributes.ReadOnly) != 0) {
										this.Invoke(new Action(() => { this.dataGridViewDownload[(int)Columns.Progress, rowIndex].Value = "読取属性"; }));
										isOk = this.ShowApplytoAllQuestion("ダウンロード先のファイルが「読み取り専用」です。\n" +
												"どう致しますか？", this.Storage.PathCombine(this.Storage.DisplayRootPath, srcpath), fileName, this.LastReadonlyFileSelect);
										if (isOk) {
											try {
												File.SetAttributes(distfpn, backatr & ~FileAttributes.ReadOnly);
											}
											catch (Exception) {
												;
											}
										}
										else {
											this.Invoke(new Action(() => { this.dataGridViewDownload[(int)Columns.Progress, rowIndex].Value = "スキップ"; }));
										}
									}
								}
								catch (Exception) {
									;
								}
							}
							else {
								this.Invoke(new Action(() => { this.dataGridViewDownload[(int)Columns.Progress, rowIndex].Value = "スキップ"; }));
							}
						}
					}
					catch (Exception ex) {
						// Failure to inspect the destination is continuable and skips the file.
						this.Invoke(new Action(() => { this.dataGridViewDownload[(int)Columns.Progress, rowIndex].Value = "error"; }));
						this.ShowCanContinueError("下記のファイルの確認が出来ません。",
							ex.Message, distpath, fileName);
						isOk = false;
					}
				}
				// フォルダーと同名のファイルは別枠で存在チェックを行う
				if ((!this.Storage.IsAbort) && isOk && (new DirectoryInfo(distfpn).Exists == true)) {
					// A folder with the file's name blocks the download regardless of earlier
					// answers.
					this.Invoke(new Action(() => { this.dataGridViewDownload[(int)Columns.Progress, rowIndex].Value = "同名フォルダ"; }));
					this.ShowSkipCancelQuestion(this.Storage.PathCombine(this.Storage.DisplayRootPath, srcpath), fileName,
							"下記ファイルと同名のフォルダーがダウンロード先に存在します。\n" +
							"どう致しますか？");
					isOk = false;
				}

				// 上書き可能である場合だけダウンロードを実行する。(GetFileInfoでファイル取得出来た時に読み取り専用解除しているのでfalseにはならない)
				if ((!this.Storage.IsAbort) && isOk &&
					(!this.Storage.FileDownload(srcpath, sfi, distpath,
					Config.DownloadTimeout, Config.DownloadRetry, this.ProcessingPauseEvent, (n) => {
						// Each progress value n replaces the row's cell; CellPainting draws an int
						// as a percent bar.
						this.Invoke(new Action(() => {
							this.dataGridViewDownload[(int)Columns.Progress, rowIndex].Value = n;
						}));
					}))
					) {
					// A failed download is reported only when an abort did not cause it.
					if (!(this.Storage.IsAbort)) {
						this.Invoke(new Action(() => { this.dataGridViewDownload[(int)Columns.Progress, rowIndex].Value = "error"; }));
						this.ShowCanContinueError("下記のファイルのダウンロード処理に失敗しました。",
							this.Storage.LastErrorMessage, this.Storage.PathCombine(this.Storage.DisplayRootPath, srcpath), fileName);
					}
				}
			}
			catch (DisconnectException) {
				// A disconnect ends the whole job through ShowAbortedError.
				Trace.WriteLine("切断検出例外発生 : Index " + rowIndex.ToString(), "DownloadExec");
				this.IsDisconnected = true;
				// 結果表示
				this.ShowAbortedError("通信の切断を検出しました。\n" +
					this.ProcessingType.DisplayName() + "を中止します。", this.Storage.LastErrorMessage, null, null);
			}
			catch (Exception ex) {
				// Any other exception is continuable and reported for this file.
				Trace.WriteLine(ex.Message, "DownloadExec 不正な例外");
				this.ShowCanContinueError("下記のファイルのダウンロード処理に失敗しました。",
					ex.Message, this.Storage.PathCombine(this.Storage.DisplayRootPath, srcpath), fileName);
			}
			finally {
				// 取得したS3オブジェクトのStreamはここで開放する。
				if (sfi != null && sfi.ExtendedObject != null && sfi.ExtendedObject is Amazon.S3.Model.GetObjectResponse) {
					// An S3 GetObjectResponse kept in ExtendedObject holds an open response
					// stream, so it is disposed here on every path out of the try.
					var disp = sfi.ExtendedObject as GetObjectResponse;
					disp.Dispose();
				}
			}
			// Files finished during an abort are not counted.
			if (!(this.Storage.IsAbort)) {
				Interlocked.Increment(ref this.FileCounter);
			}
		}

		/// <summary>
		/// 削除スレッド
		/// </summary>
		private void DeleteThreadFunc()
		{
			if (Config.IsPerformanceLogout) {
				this.ProgressWatch = new Stopwatch();
				this.ProgressWatch.Start();
				int period = 10 * 60 * 1000; // 10分
				this.ProgressTimer = new System.Threading.Timer(ProgressTimerCallback, this, period, period);
				Trace.WriteLine("------削除開始");
			}
			// Same startup as a download: task slots, pool threads and the manager thread come
			// before any queuing.
			if (this.InitProcess(this.DeleteTargetFolder)) {
				int min, io;
				ThreadPool.GetMinThreads(out min, out io);
				ThreadPool.SetMinThreads(ProgressNumbers, io);
				this.ProcessTask = new Task[this.ProgressNumbers];
				this.ProcessManageThread = new Thread(ProcessManageThreadFunc);
				this.ProcessManageThread.IsBackground = true;
				this.ProcessManageThread.Start();

				Trace.WriteLine(DateTime.Now.ToString("MM/dd HH:mm:ss") + "\t経過時間(ms)\tファイル数");

				var watch = new Stopwatch();
				watch.Start();

				// ファイル指定の場合
				if (this.FileList.Count > 0) {
					// Listed files are queued first; then each folder tree is walked, queuing
					// files and recording folder paths.
					this.DeleteFile(this.Storage.GetFullPath(this.DeleteTargetFolder), this.FileList);
				}

				// フォルダ指定の場合
				if (this.FolderList.Count > 0) {
					foreach (var sfi in this.FolderList) {
						if (this.Storage.IsAbort) {
							break;
						}
						// フォルダ配下のファイルの削除とリストの作成
						DeleteFolder(sfi);
					}
				}
				this.IsQueueingComplate = true;
				// Folders are deleted only after Join, once every file task has finished.
				this.ProcessManageThread.Join();
				int count = 0;
				foreach (var path in this.DeleteFolderList) {
					if (this.Storage.IsAbort) {
						break;
					}
					// The folder counter is shown only for more than 10 folders, e.g. 12 folders
					// show 1 / 12 up to 12 / 12.
					if (this.DeleteFolderList.Count > 10) {
						count++;
						// Invoke runs synchronously, so the label reads count before the next
						// increment.
						this.Invoke(new Action(() => {
							var msg = string.Format("フォルダーを削除しています。（{0} / {1} 完了)", count, this.DeleteFolderList.Count);
							this.labelTitle.Text = msg;
						}));
					}
					// DeleteFolderList is in post-order, so subfolders come before their parent; a
					// failure is continuable unless caused by an abort.
					if (this.Storage.DeleteFolder(path) == false) {
						if (this.Storage.IsAbort == false) {
							ShowCanContinueError("下記のフォルダの削除に失敗しました。", this.Storage.LastErrorMessage, this.Storage.PathCombine(this.Storage.DisplayRootPath, path), null);
						}
					}
				}
				watch.Stop();
				if (Config.IsPerformanceLogout) {
					Trace.WriteLine("全ファイルの削除にかかった時間 : " + watch.ElapsedMilliseconds.ToString());
				}

				this.ProcessEndState();
			}
			if (this.ProgressWatch != null) {
				this.ProgressWatch.Stop();
			}
			if (this.ProgressTimer != null) {
				this.ProgressTimer.Dispose();
				this.ProgressTimer = null;
			}
		}

		/// <summary>
		/// フォルダ削除
		/// </summary>
		/// <param name="targetFolderInfo"></param>
		private void DeleteFolder(StorageFolderInfo targetFolderInfo)
		{
			// ポーズチェック
			this.ProcessingPauseEvent.WaitOne();
			if (this.Storage.IsAbort) {   
				return;
			}

			var targetPath = this.Storage.GetFullPath(targetFolderInfo);
			try {
				if(this.Storage.IsFolderExists(targetFolderInfo) == false) {
					return;
				}
			}
			catch(DisconnectException ex) {
				this.IsDisconnected = true;
				// 結果表示
				this.ShowAbortedError("通信の切断を検出しました。\n" +
					ProcessingType.DisplayName() + "を中止します。", ex.Message, null, null);
				return;
			}

			var folderlist = new List<StorageFolderInfo>();
			// The same batch walk as DownloadFolder, but files go to the delete queue.
			this.Storage.GetFolderAndFileList(targetFolderInfo, 1000, (subfolders, filelist) => {
				Trace.WriteLine("ファイルの削除 : " + filelist.Count.ToString());
				// ファイルの削除
				this.DeleteFile(targetPath, filelist);

				// フォルダリストの結合
				folderlist.AddRange(subfolders);

				// 結果で返却（この後に配下のフォルダ取得）
				return (this.Storage.IsAbort == false);
			});

			// サブフォルダの削除　※ゴミファイル（フォルダ名が変なファイル）はここに来る前に弾いている
			foreach (var sfi in folderlist) {
				if (this.Storage.IsAbort) {
					break;
				}
				DeleteFolder(sfi);
			}
			// A folder path is recorded only after its subfolders, and never after an abort.
			if (this.Storage.IsAbort == false) {
				this.DeleteFolderList.Add(targetPath);
			}
		}

		/// <summary>
		/// ファイル処理
		/// </summary>
		private void DeleteFile(string targetpath, List<StorageFileInfo> filelist)
		{
			// ファイルの削除
			foreach (var sfi in filelist) {
				// ポーズチェック
				this.ProcessingPauseEvent.WaitOne();
				if (this.Storage.IsAbort) {
					return;
				}

				// 削除実行クラスへ渡す
				SetProcessQueue(targetpath, null, sfi);

				if (this.Storage.IsAbort) {
					return;
				}
			}
		}

		/// <summary>
		/// 削除の実動作（スレッドで呼ばれる）
		/// </summary>
		private void DeleteExec(int rowIndex, ProcessFileInfo dfi)
		{
			var srcpath = dfi.SrcPath;
			var srcfi = dfi.SrcFileInfo;
			var fileName = srcfi.FileName;
			try {
				var srcfpn = this.Storage.PathCombine(srcpath, fileName);
				// A file already gone is marked NoFile and still counted.
				if (this.Storage.GetFileInfo(srcfpn, srcfi.HistoryID) == null) {
					this.Invoke(new Action(() => { this.dataGridViewDownload[(int)Columns.Progress, rowIndex].Value = "NoFile"; }));
				}
				else if (!this.Storage.IsAbort) {
					// A delete failure is continuable unless an abort caused it.
					var ret = this.Storage.DeleteFile(srcfpn, srcfi.HistoryID);
					if ((!(this.Storage.IsAbort)) && (ret == false)) {
						this.Invoke(new Action(() => { this.dataGridViewDownload[(int)Columns.Progress, rowIndex].Value = "error"; }));
						this.ShowCanContinueError("下記のファイルの削除に失敗しました。",
							this.Storage.LastErrorMessage, this.Storage.PathCombine(this.Storage.DisplayRootPath, srcpath), fileName);
					}
				}
			}
			catch (DisconnectException) {
				this.IsDisconnected = true;
				// 結果表示
				this.ShowAbortedError("通信の切断を検出しました。\n" +
					ProcessingType.DisplayName() + "を中止します。", this.Storage.LastErrorMessage, null, null);
			}
			catch (Exception ex) {
				// Other exceptions are only traced, and the file still counts as done.
				Trace.WriteLine(ex.Message, "DeleteExec 不正な例外");
			}
			if (!(this.Storage.IsAbort)) {
				Interlocked.Increment(ref this.FileCounter);
			}
		}

		#region レイアウト変更関連

		/// <summary>
		/// フォーム全体のレイアウトをここで調整する
		/// </summary>
		private void FormLayout()
		{
			// 標準クライアント領域からの高さ調整
			// CaptionHeight + 各行Height + 各Marginの上下+ 各Paddingの上下を加算する
			int height = SystemInformation.CaptionHeight;
			// Sets the outer form height from the caption height plus the root spacer row, the top
			// panel, the button panel and each margin and padding on the way; the grid height set
			// in Load reaches it through tableLayoutPanelTop.Height.
			height += (int)this.tableLayoutPanelRoot.RowStyles[1].Height;
			height += this.tableLayoutPanelRoot.Margin.Top + this.tableLayoutPanelRoot.Margin.Bottom;
			height += this.tableLayoutPanelRoot.Padding.Top + this.tableLayoutPanelRoot.Padding.Bottom;
			height += this.tableLayoutPanelTop.Height;
			height += this.tableLayoutPanelTop.Margin.Top + this.tableLayoutPanelTop.Margin.Bottom;
			height += this.tableLayoutPanelTop.Padding.Top + this.tableLayoutPanelTop.Padding.Bottom;
			height += this.tableLayoutPanelBottom.Margin.Top + tableLayoutPanelBottom.Margin.Bottom;
			height += this.tableLayoutPanelBottom.Padding.Top + tableLayoutPanelBottom.Padding.Bottom;
			height += this.tableLayoutPanelDefaultButton.Height;
			height += this.tableLayoutPanelDefaultButton.Margin.Top + tableLayoutPanelDefaultButton.Margin.Bottom;
			height += this.tableLayoutPanelDefaultButton.Padding.Top + tableLayoutPanelDefaultButton.Padding.Bottom;

			this.Height = height;
		}

		#endregion

		#region データグリッド関連

		/// <summary>
		/// Paints cells itself whenever the background is requested and sets Handled so default
		/// painting is skipped.
		/// </summary>
		private void dataGridViewDownload_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
		{
			// いつものパターン
			if ((e.PaintParts & DataGridViewPaintParts.Background) == DataGridViewPaintParts.Background) {
				// Header row: a flat control-colored background and a dark separator on the right
				// edge of the first two columns, then the header content without its default
				// background.
				if (e.RowIndex == -1) {
					// ヘッダー行
					e.Graphics.FillRectangle(SystemBrushes.Control, e.CellBounds);
					if ((e.ColumnIndex == (int)Columns.FolderName) || (e.ColumnIndex == (int)Columns.FileName)) {
						e.Graphics.DrawLine(SystemPens.ControlDark,
							e.CellBounds.Right - 1, e.CellBounds.Top, e.CellBounds.Right - 1, e.CellBounds.Bottom);
					}
					var paint = e.PaintParts & ~DataGridViewPaintParts.Background;
					e.Paint(e.ClipBounds, paint);
				}
				else {
					// Data cells are filled with the normal back color, so a selected row is never
					// highlighted.
					using (var b = new SolidBrush(e.CellStyle.BackColor)) {
						e.Graphics.FillRectangle(b, e.CellBounds);
					}
					if (e.ColumnIndex == (int)Columns.Progress) {
						if (e.Value != null) {
							// An int is a percentage drawn as a green bar with the number; any
							// other value is status text drawn in red.
							if (e.Value is int) {
								// 進捗表示
								using (var b = new SolidBrush(Color.FromArgb(6, 176, 37))) {
									var rect = e.CellBounds;
									// The bar width is the percent of the cell width, e.g. 45 in a
									// 120 px cell gives 54 px.
									rect.Width = (int)e.Value * e.CellBounds.Width / 100;
									e.Graphics.FillRectangle(b, rect);
								}
								TextRenderer.DrawText(e.Graphics, e.Value.ToString() + "%", e.CellStyle.Font, e.CellBounds, e.CellStyle.ForeColor,
								TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
							}
							else {
								// エラーテキスト
								TextRenderer.DrawText(e.Graphics, e.FormattedValue.ToString(), e.CellStyle.Font, e.CellBounds, Color.Red,
								TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
							}
						}
						// Only the border is painted afterwards, so the custom content stays.
						var paint = DataGridViewPaintParts.Border;
						e.Paint(e.ClipBounds, paint);
					}
					else {
						var paint = e.PaintParts & ~DataGridViewPaintParts.Background;
						// Keeps selected text in its normal color to match the unhighlighted
						// background.
						e.CellStyle.SelectionForeColor = e.CellStyle.ForeColor;
						e.Paint(e.ClipBounds, paint);
					}
				}
				e.Handled = true;
			}
		}

		/// <summary>
		/// スレッドから直接データグリッドに書かない
		/// </summary>
		/// <param name="filepath"></param>
		public void SetDisplayFile(int rowindex, string filepath)
		{
			// The folder cell gets the display root plus the file's storage folder, the file cell
			// its name, and progress restarts at 0; Update repaints at once. Invoke lets tasks and
			// the manager thread call it.
			this.Invoke(new Action(() => {
				dataGridViewDownload[(int)Columns.FolderName, rowindex].Value = Storage.PathCombine(this.Storage.DisplayRootPath, this.Storage.GetDirectoryName(filepath));
				dataGridViewDownload[(int)Columns.FileName, rowindex].Value = this.Storage.GetFileName(filepath);
				dataGridViewDownload[(int)Columns.Progress, rowindex].Value = 0;
				dataGridViewDownload.Update();
			}));
		}

		/// <summary>
		/// ファイルカウンタ表示
		/// </summary>
		public void ShowComplateFileCount()
		{
			this.Invoke(new Action(() => {
				// 終了個数表示
				var message = string.Format("{0}しています。（{1} / {2} 完了)", ProcessingType.DisplayName(), FileCounter, TotalFileCount);
				// Value must not exceed Maximum, hence Min with the total. Setting one step higher
				// and then back makes the bar jump to the value instead of animating toward it,
				// e.g. 5 of 10 sets 6 then 5, and 10 of 10 sets 10 twice.
				this.progressBarFile.Value = Math.Min(this.FileCounter + 1, this.TotalFileCount);
				this.progressBarFile.Value = Math.Min(this.FileCounter, this.TotalFileCount);
				this.progressBarFile.Visible = true;
				this.labelTitle.Text = message;
			}));
		}

		#endregion

		#region 処理状況表示関連

		/// <summary>
		/// 処理中質問（キャンセルOK？）
		/// </summary>
		private void ShowCancelQuestion()
		{
			// Pauses workers at their next WaitOne before the question opens; Set resumes them
			// whatever the answer, after Abort on Yes.
			this.ProcessingPauseEvent.Reset();
			this.Invoke(new Action(() => {
				var title = this.ProcessingType.DisplayName() + "をキャンセルしますか？";
				if (MessageBoxForm.ShowDialog(this, title, "",
					MessageBoxFormButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes) {
					this.Storage.Abort();
				}
				this.ProcessingPauseEvent.Set();
			}));
		}

		/// <summary>
		/// 確認ダイヤログ表示前処理
		/// </summary>
		private bool ConfirmMessageDisplay()
		{
			// Nothing is shown once an aborted error is under way.
			if (this.IsAbortedError) {
				return false;
			}
			// The lock makes workers take turns: one passes and resets the event; the next blocks
			// in WaitOne while holding the lock until that dialog sets the event, then rechecks
			// abort, so only one dialog is open at a time.
			lock (this.ProcessingPauseEvent) {
				this.ProcessingPauseEvent.WaitOne();
				if (this.Storage.IsAbort == true) {
					// 全体の中止扱い
					return false;
				}
				// On true the caller must call Set when its dialog closes, or every worker stays
				// paused.
				this.ProcessingPauseEvent.Reset();
			}
			return true;
		}

		/// <summary>
		/// エラーのうちモーダルにせず処理継続出来る事を教えてあげる
		/// </summary>
		/// <param name="errormessage"></param>
		private void ShowCanContinueError(string title, string errormessage, string folder, string file)
		{
			if (this.ConfirmMessageDisplay() == false) {
				return;
			}
			this.Invoke(new Action(() => {
				var msg = "";
				// errormessage must not be null; an empty one shows no cause line.
				if (errormessage.Length > 0) {
					msg = "[要因] " + errormessage;
				
				}
				var result = ProcessingMessageForm.ShowDialog(this, ProcessingMessageForm.ButtonPanels.Error, MessageBoxIcon.Exclamation,
					title + "\n" + this.ProcessingType.DisplayName() + "処理を中止しますか？",
					msg, folder, file);

				// Cancel aborts the job; otherwise the worker goes on with its next file.
				if (result.HasFlag(ProcessingMessageForm.ResultCodes.Cancel)) {
					this.Storage.Abort();
				}
				this.ProcessingPauseEvent.Set();
			}));
			// Waits for the resume before returning to the worker.
			this.ProcessingPauseEvent.WaitOne();
		}

		/// <summary>
		/// ダウンロード/削除処理が中止してもしなくても処理が出来なくなるエラー
		/// </summary>
		/// <param name="errormessage"></param>
		private void ShowAbortedError(string title, string errormessage, string folder, string file)
		{
			if (this.ConfirmMessageDisplay() == false) {
				return;
			}
			this.Invoke(new Action(() => {
				// Set before the dialog so that other workers' ConfirmMessageDisplay calls return
				// false and the completed-count refresh after each task is skipped while the form
				// closes.
				this.IsAbortedError = true;
				var msg = "";
				if (errormessage.Length > 0) {
					msg = "[要因] " + errormessage;

				}
				var result = ProcessingMessageForm.ShowDialog(this, ProcessingMessageForm.ButtonPanels.Default, MessageBoxIcon.Exclamation,
					title, msg, folder, file);
				
				// Aborts whatever the answer, resumes paused workers so they see the abort and
				// leave, then closes the form.
				this.Storage.Abort();
				this.ProcessingPauseEvent.Set();
				Close();
			}));
			this.ProcessingPauseEvent.WaitOne();
			// Aborts again on the calling worker after the dialog has closed.
			this.Storage.Abort();
		}

		/// <summary>
		/// 上書き確認（選択した項目がまたは次から防注ぐかどうかの制御を含む）
		/// </summary>
		/// <param name="message"></param>
		/// <returns></returns>
		private bool ShowApplytoAllQuestion(string message, string folder, string file, ApplytoAllSelect select)
		{
			if (this.ConfirmMessageDisplay() == false) {
				return false;
			}
			if (select.IsApplytoAll == true) {
				// No dialog is shown, so the pause taken in ConfirmMessageDisplay is released at
				// once. Only a remembered Overwrite returns true; Skip and Stop both return false.
				this.ProcessingPauseEvent.Set();
				return (select.SelectOverwrite == ProcessingForm.Overwrites.Overwrite);
			}

			bool isOverwrite = false;
			this.Invoke(new Action(() => {
				// The flag passed tells the dialog whether the job has exactly one file.
				var result = ProcessingMessageForm.ShowDialog(this, ProcessingMessageForm.ButtonPanels.Overwrite,
					MessageBoxIcon.Question, message, "", folder, file, (this.TotalFileCount == 1), select.IsHideOverwriteButton);
				// The apply-to-all choice is stored in the given answer object for later calls.
				select.IsApplytoAll = result.HasFlag(ProcessingMessageForm.ResultCodes.ApplytoAll);
				if (result.HasFlag(ProcessingMessageForm.ResultCodes.Overwrite)) {
					isOverwrite = true;
					select.SelectOverwrite = ProcessingForm.Overwrites.Overwrite;
				}
				else if (result.HasFlag(ProcessingMessageForm.ResultCodes.Skip)) {
					select.SelectOverwrite = ProcessingForm.Overwrites.Skip;
				}
				else {
					// Stop also aborts the whole job.
					select.SelectOverwrite = ProcessingForm.Overwrites.Stop;
					this.Storage.Abort();
				}
				this.ProcessingPauseEvent.Set();
			}));
			this.ProcessingPauseEvent.WaitOne();
			// True only when overwrite was chosen.
			return isOverwrite;
		}

		/// <summary>
		/// スキップ確認（次から防止なし）
		/// </summary>
		/// <param name="folder"></param>
		/// <param name="file"></param>
		/// <param name="message"></param>
		/// <param name="errmessage"></param>
		private void ShowSkipCancelQuestion(string folder, string file, string message, string errmessage = "")
		{
			// The caller skips its item either way; Cancel also aborts the job.
			if (this.ConfirmMessageDisplay() == false) {
				return;
			}

			this.Invoke(new Action(() => {
				var result = ProcessingMessageForm.ShowDialog(this, ProcessingMessageForm.ButtonPanels.Skip,
					MessageBoxIcon.Question, message, errmessage, folder, file);
				if (result.HasFlag(ProcessingMessageForm.ResultCodes.Cancel)) {
					this.Storage.Abort();
				}

				// 処理を再開
				this.ProcessingPauseEvent.Set();
			}));
			this.ProcessingPauseEvent.WaitOne();
		}

		#endregion

		/// <summary>
		/// 終了ステータスの表示（once）
		/// </summary>
		private void ProcessEndState()
		{
			try {
				this.Invoke(new Action(() => {
					// On success the label shows total of total and the bar is full; the dialog
					// says completed or stopped, then the form closes.
					if (!this.Storage.IsAbort) {
						this.labelTitle.Text = string.Format("{0}しています。（{1} / {2} 完了)",
							this.ProcessingType.DisplayName(), this.TotalFileCount, this.TotalFileCount);
						this.progressBarFile.Value = this.progressBarFile.Maximum;
					}
					var title = this.ProcessingType.DisplayName() +
						((this.Storage.IsAbort) ? "を中止しました。" : "が完了しました。");

					// 結果表示
					MessageBoxForm.ShowDialog(this, title, "",
						MessageBoxFormButtons.OK, MessageBoxIcon.Asterisk, "結果");
					Close();
				}));
			}
			catch (Exception) {
				// Errors while showing the result are ignored.
				;
			}
		}

		/// <summary>
		/// ダウンロード/削除中止ボタンを押した
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void buttonDownload_Click(object sender, EventArgs e)
		{
			// Runs on the UI thread; the button asks before aborting anything.
			ShowCancelQuestion();
		}
	}
}
