/*
 * Scans a chosen folder tree and lists files in a checkable ListView, where checked rows can be
 * deleted or a row's location opened in Explorer. Two modes share largeFiles and duplicateGroups.
 * The size scan fills largeFiles on a pool thread with files at or above the threshold and renders
 * them with DisplayFiles. The duplicate scan collects every file, keeps only those whose lowercase
 * name and length match another, and renders them in batches. Background work reaches controls
 * only through UpdateUI, each scan disables both scan buttons until its finally block, and
 * deleting in duplicate mode regroups what remains.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace torteZa
{
    public partial class LargeFilesRemoverForm : Form
    {
        /// <summary>
        /// Files currently shown or being collected; both scans clear and refill it, and after
        /// duplicate analysis it holds only members of duplicate groups. Each list item's Tag
        /// points at one of these objects, which is how deletion removes the matching entry.
        /// </summary>
        private List<FileInfo> largeFiles = new List<FileInfo>();
        /// <summary>
        /// Maps a key made of the lowercase file name, an underscore and the length (for example
        /// "movie.mkv_2048") to the files sharing it; only keys with two or more files are kept. A
        /// non-empty map is what switches the list into duplicate mode, with the extra column and
        /// yellow rows.
        /// </summary>
        private Dictionary<string, List<FileInfo>> duplicateGroups = new Dictionary<string, List<FileInfo>>();

        public LargeFilesRemoverForm()
        {
            // InitializeComponent must come first, because InitializeListView indexes the three
            // columns it creates.
            InitializeComponent();
            InitializeListView();
        }

        /// <summary>
        /// Relabels the designer's three columns by index, so it needs at least three columns to
        /// exist when it runs.
        /// </summary>
        private void InitializeListView()
        {
            // Set up columns
            listViewFiles.Columns[0].Text = "File Name";
            listViewFiles.Columns[1].Text = "Full Path";
            listViewFiles.Columns[2].Text = "Size";
        }

        private void btnBrowseFolder_Click(object sender, EventArgs e)
        {
            using (FolderBrowserDialog folderBrowser = new FolderBrowserDialog())
            {
                folderBrowser.Description = "Select a folder to scan for large files";
                folderBrowser.ShowNewFolderButton = false;
                
                // Previous results are dropped only when a folder is actually chosen; cancelling
                // leaves the current list, path and counts as they were.
                if (folderBrowser.ShowDialog() == DialogResult.OK)
                {
                    txtFolderPath.Text = folderBrowser.SelectedPath;
                    // Clearing the list, both collections and the count together means rows from
                    // the previous folder cannot be checked and deleted after switching folders.
                    listViewFiles.Items.Clear();
                    largeFiles.Clear();
                    duplicateGroups.Clear();
                    UpdateFileCount();
                    lblStatus.Text = "Folder selected. Click 'Scan Files' to find large files.";
                }
            }
        }

        private void btnScan_Click(object sender, EventArgs e)
        {
            // The path box is read-only and is set only by browsing, but the folder can vanish
            // afterwards, so its existence is checked again at click time.
            if (string.IsNullOrWhiteSpace(txtFolderPath.Text) || !Directory.Exists(txtFolderPath.Text))
            {
                MessageBox.Show("Please select a valid folder first.", "Invalid Folder", 
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            ScanFiles();
        }

        /// <summary>
        /// Being async void, it returns control to the click handler at the first await; exceptions
        /// from the scan are caught inside, and the finally block restores both buttons whether or
        /// not the scan succeeds.
        /// </summary>
        private async void ScanFiles()
        {
            btnScan.Enabled = false;
            btnFindDuplicates.Enabled = false;
            progressBar.Visible = true;
            listViewFiles.Items.Clear();
            largeFiles.Clear();
            duplicateGroups.Clear();
            lblStatus.Text = "Scanning for large files...";

            // Processes pending messages so the cleared list, status text and marquee bar paint
            // before the work starts.
            Application.DoEvents(); // Update UI

            try
            {
                // Worked example: the default of 100 gives 100 * 1024 * 1024 = 104,857,600 bytes;
                // the designer's range of 1 to 100000 keeps the product well inside a long.
                long sizeThresholdBytes = (long)numSizeThreshold.Value * 1024L * 1024L; // Convert MB to bytes
                // Control values are read here on the UI thread and passed in, because the pool
                // thread used by Task.Run must not touch controls.
                string folderPath = txtFolderPath.Text;

                await Task.Run(() => ScanDirectory(folderPath, sizeThresholdBytes));
                
                // After the await the method resumes on the UI thread, so DisplayFiles can use the
                // list directly.
                DisplayFiles();
                lblStatus.Text = $"Scan complete. Found {largeFiles.Count} large file(s).";
            }
            catch (Exception ex)
            {
                MessageBox.Show($"Error scanning files: {ex.Message}", "Error", 
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                lblStatus.Text = "Error occurred during scan.";
            }
            finally
            {
                progressBar.Visible = false;
                btnScan.Enabled = true;
                btnFindDuplicates.Enabled = true;
            }
        }

        /// <summary>
        /// Walks the tree depth first on a single thread, adding files whose length is at least the
        /// threshold, so a file exactly at the threshold counts. Any directory or file that throws
        /// is silently skipped: an unreadable subtree contributes nothing and the scan as a whole
        /// does not fail.
        /// </summary>
        private void ScanDirectory(string directory, long sizeThreshold)
        {
            try
            {
                var dirInfo = new DirectoryInfo(directory);
                
                // Scan files in current directory
                FileInfo[] files = dirInfo.GetFiles();
                foreach (FileInfo file in files)
                {
                    try
                    {
                        // Each file is guarded on its own, so one failing entry does not stop the
                        // rest of its directory from being checked.
                        if (file.Length >= sizeThreshold)
                        {
                            lock (largeFiles)
                            {
                                largeFiles.Add(file);
                            }
                        }
                    }
                    catch (UnauthorizedAccessException)
                    {
                        // Skip files we don't have access to
                        continue;
                    }
                    catch (Exception)
                    {
                        // Skip files that cause issues
                        continue;
                    }
                }

                // Recursively scan subdirectories
                string[] subdirectories = Directory.GetDirectories(directory);
                foreach (string subdirectory in subdirectories)
                {
                    try
                    {
                        // A failure inside one subdirectory is caught at this level too, so its
                        // remaining siblings are still visited.
                        ScanDirectory(subdirectory, sizeThreshold);
                    }
                    catch (UnauthorizedAccessException)
                    {
                        // Skip directories we don't have access to
                        continue;
                    }
                    catch (Exception)
                    {
                        // Skip directories that cause issues
                        continue;
                    }
                }
            }
            catch (UnauthorizedAccessException)
            {
                // Skip directories we don't have access to
            }
            catch (Exception)
            {
                // Skip directories that cause issues
            }
        }

        /// <summary>
        /// Rebuilds the list synchronously from largeFiles, largest first; used after a size scan
        /// and after the post-delete refresh of duplicates.
        /// </summary>
        private void DisplayFiles()
        {
            listViewFiles.Items.Clear();
            // Unchecking here raises CheckedChanged, which runs over the list just emptied, so it
            // only resets the box and the count.
            chkSelectAll.Checked = false;
            
            bool hasDuplicates = duplicateGroups.Count > 0;
            
            // Add duplicate column if we have duplicates
            if (hasDuplicates && listViewFiles.Columns.Count == 3)
            {
                var duplicateColumn = new ColumnHeader { Text = "Duplicates", Width = 100 };
                listViewFiles.Columns.Add(duplicateColumn);
            }
            else if (!hasDuplicates && listViewFiles.Columns.Count > 3)
            {
                // Remove duplicate column if no duplicates
                while (listViewFiles.Columns.Count > 3)
                {
                    listViewFiles.Columns.RemoveAt(3);
                }
            }
            
            foreach (FileInfo file in largeFiles.OrderByDescending(f => f.Length))
            {
                var item = new ListViewItem(file.Name);
                item.SubItems.Add(file.FullName);
                item.SubItems.Add(FormatFileSize(file.Length));
                item.Tag = file; // Store FileInfo object for later use
                
                // Add duplicate information or color-coding
                if (hasDuplicates)
                {
                    // Same key format as FindDuplicateFilesAsync; the two must match or no row
                    // would be found in duplicateGroups.
                    var key = $"{file.Name.ToLowerInvariant()}_{file.Length}";
                    if (duplicateGroups.ContainsKey(key))
                    {
                        // The count is the group size with the file itself included, so two
                        // identical files each show "(2 copies)".
                        var duplicateCount = duplicateGroups[key].Count;
                        
                        // Add duplicate count column
                        if (listViewFiles.Columns.Count > 3)
                        {
                            item.SubItems.Add($"({duplicateCount} copies)");
                        }
                        
                        // Color-code duplicates
                        item.BackColor = Color.LightYellow;
                        item.ToolTipText = $"This file has {duplicateCount} duplicate(s) with the same name and size.";
                    }
                    else if (listViewFiles.Columns.Count > 3)
                    {
                        // An empty cell keeps this row's sub-item count equal to the column count.
                        item.SubItems.Add(""); // No duplicates
                    }
                }
                
                listViewFiles.Items.Add(item);
            }
            
            UpdateFileCount();
        }

        /// <summary>
        /// Divides by 1024 until the value is below 1024 or the unit reaches TB, then prints up to
        /// two decimals. Examples: 1536 bytes becomes 1.5, shown as "1.5 KB"; 5,368,709,120 bytes
        /// becomes "5 GB"; 1023 stays "1023 B"; beyond TB the number just grows, so 2048 TB prints
        /// as "2048 TB".
        /// </summary>
        private string FormatFileSize(long bytes)
        {
            string[] sizes = { "B", "KB", "MB", "GB", "TB" };
            double len = bytes;
            int order = 0;
            
            while (len >= 1024 && order < sizes.Length - 1)
            {
                order++;
                len = len / 1024;
            }
            
            return $"{len:0.##} {sizes[order]}";
        }

        /// <summary>
        /// Both counts come from the ListView itself, so the label reflects rows actually shown and
        /// checked, not the contents of largeFiles.
        /// </summary>
        private void UpdateFileCount()
        {
            int totalFiles = listViewFiles.Items.Count;
            int selectedFiles = listViewFiles.CheckedItems.Count;
            lblFileCount.Text = $"Files: {totalFiles} | Selected: {selectedFiles}";
        }

        private void chkSelectAll_CheckedChanged(object sender, EventArgs e)
        {
            // Each assignment raises ItemChecked, which also updates the count; the call after the
            // loop covers an empty list, where no event fires.
            foreach (ListViewItem item in listViewFiles.Items)
            {
                item.Checked = chkSelectAll.Checked;
            }
            UpdateFileCount();
        }

        private void listViewFiles_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            UpdateFileCount();
        }

        private void btnFindDuplicates_Click(object sender, EventArgs e)
        {
            // Same validation as the size scan, checked again at click time.
            if (string.IsNullOrWhiteSpace(txtFolderPath.Text) || !Directory.Exists(txtFolderPath.Text))
            {
                MessageBox.Show("Please select a valid folder first.", "Invalid Folder", 
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            FindDuplicates();
        }

        /// <summary>
        /// Runs three stages in order: collect every file under the folder, reduce largeFiles to
        /// duplicate-group members, then render. The first two run on pool threads and report
        /// progress through UpdateUI; after each await the method resumes on the UI thread.
        /// </summary>
        private async void FindDuplicates()
        {
            // Update UI on main thread
            UpdateUI(() => {
                btnFindDuplicates.Enabled = false;
                btnScan.Enabled = false;
                progressBar.Visible = true;
                listViewFiles.Items.Clear();
                lblStatus.Text = "Scanning for duplicate files...";
            });

            // Cleared before the background scan starts, because ScanAllFilesAsync appends to
            // largeFiles and FindDuplicateFilesAsync groups everything in it.
            largeFiles.Clear();
            duplicateGroups.Clear();

            try
            {
                string folderPath = txtFolderPath.Text;
                
                // Step 1: Scan all files asynchronously with progress updates
                int fileCount = 0;
                await Task.Run(async () => {
                    await ScanAllFilesAsync(folderPath, (count) => {
                        // Written on the pool thread by the callback and read only after the
                        // await, when the scan has finished.
                        fileCount = count;
                        UpdateUI(() => {
                            lblStatus.Text = $"Scanning... Found {count} file(s)";
                        });
                    });
                });
                
                UpdateUI(() => {
                    lblStatus.Text = $"Analyzing {fileCount} file(s) for duplicates...";
                });

                // Step 2: Analyze for duplicates in background
                await Task.Run(async () => {
                    await FindDuplicateFilesAsync((progress) => {
                        UpdateUI(() => {
                            lblStatus.Text = $"Analyzing duplicates... {progress}%";
                        });
                    });
                });

                // Step 3: Display results
                UpdateUI(() => {
                    lblStatus.Text = "Displaying results...";
                });

                // Awaited on the UI thread, so its UpdateUI calls run inline and its Task.Yield
                // calls let the form process messages between batches.
                await DisplayFilesAsync();
                
                UpdateUI(() => {
                    // Summing group sizes counts every file in a group; for example, groups of 2
                    // and 3 files give "Found 2 duplicate group(s) with 5 total file(s)."
                    int totalDuplicates = duplicateGroups.Values.Sum(g => g.Count);
                    int groups = duplicateGroups.Count;
                    lblStatus.Text = $"Found {groups} duplicate group(s) with {totalDuplicates} total file(s).";
                });
            }
            catch (Exception ex)
            {
                UpdateUI(() => {
                    MessageBox.Show($"Error finding duplicates: {ex.Message}", "Error", 
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    lblStatus.Text = "Error occurred during duplicate scan.";
                });
            }
            finally
            {
                UpdateUI(() => {
                    progressBar.Visible = false;
                    btnFindDuplicates.Enabled = true;
                    btnScan.Enabled = true;
                });
            }
        }

        /// <summary>
        /// Runs a delegate on the UI thread when called from elsewhere. Invoke blocks the caller
        /// until the delegate has run, so a background progress update finishes before the scan
        /// continues.
        /// </summary>
        private void UpdateUI(Action action)
        {
            if (InvokeRequired)
            {
                Invoke(action);
            }
            else
            {
                action();
            }
        }

        /// <summary>
        /// Adds every file under the folder to largeFiles with no size filter, recursing depth
        /// first. processedCount is local to each call, so the callback fires at every 100th file
        /// within a single directory and reports the running total in largeFiles. A directory with
        /// 250 files fires twice, at its 100th and 200th file, and one with 99 files never does.
        /// </summary>
        private async Task ScanAllFilesAsync(string directory, Action<int> progressCallback)
        {
            int processedCount = 0;
            
            try
            {
                var dirInfo = new DirectoryInfo(directory);
                
                // Scan files in current directory
                FileInfo[] files;
                try
                {
                    files = dirInfo.GetFiles();
                }
                catch (UnauthorizedAccessException)
                {
                    // An unlistable directory ends this call without visiting its subdirectories.
                    return;
                }
                catch (Exception)
                {
                    return;
                }

                foreach (FileInfo file in files)
                {
                    try
                    {
                        lock (largeFiles)
                        {
                            largeFiles.Add(file);
                            processedCount++;
                        }
                        
                        // Update progress every 100 files
                        if (processedCount % 100 == 0)
                        {
                            progressCallback?.Invoke(largeFiles.Count);
                            // Lets the method continue as a new scheduled piece of work between
                            // chunks; this code runs on a pool thread, so it does not free the UI
                            // thread.
                            await Task.Yield();
                        }
                    }
                    catch (UnauthorizedAccessException)
                    {
                        continue;
                    }
                    catch (Exception)
                    {
                        continue;
                    }
                }

                // Recursively scan subdirectories
                string[] subdirectories;
                try
                {
                    subdirectories = Directory.GetDirectories(directory);
                }
                catch (UnauthorizedAccessException)
                {
                    return;
                }
                catch (Exception)
                {
                    return;
                }

                foreach (string subdirectory in subdirectories)
                {
                    try
                    {
                        // Awaited one at a time, so subdirectories are scanned in order, not in
                        // parallel.
                        await ScanAllFilesAsync(subdirectory, progressCallback);
                    }
                    catch (UnauthorizedAccessException)
                    {
                        continue;
                    }
                    catch (Exception)
                    {
                        continue;
                    }
                }
            }
            catch (UnauthorizedAccessException)
            {
                // Skip directories we don't have access to
            }
            catch (Exception)
            {
                // Skip directories that cause issues
            }
        }

        /// <summary>
        /// Groups largeFiles by lowercase name and length, keeps groups of two or more in
        /// duplicateGroups, then replaces largeFiles with the members of those groups. Files are
        /// matched on name and size only, not content. Progress is reported after each full batch
        /// of 1000: with 2500 files the callback gets 40, then 80, then the final 100; with no
        /// files only 100 is sent.
        /// </summary>
        private async Task FindDuplicateFilesAsync(Action<int> progressCallback)
        {
            duplicateGroups.Clear();
            var fileGroups = new Dictionary<string, List<FileInfo>>();
            
            int totalFiles = largeFiles.Count;
            int processed = 0;
            
            // Group files by name and size with progress updates
            for (int i = 0; i < largeFiles.Count; i += 1000) // Process in batches
            {
                // Batches of 1000 serve only to space out the progress reports and yields.
                var batch = largeFiles.Skip(i).Take(1000);
                
                foreach (var file in batch)
                {
                    try
                    {
                        // Create key from filename + size
                        var key = $"{file.Name.ToLowerInvariant()}_{file.Length}";
                        
                        if (!fileGroups.ContainsKey(key))
                        {
                            fileGroups[key] = new List<FileInfo>();
                        }
                        
                        // ToLowerInvariant puts "Movie.MKV" and "movie.mkv" of the same length
                        // into one group.
                        fileGroups[key].Add(file);
                    }
                    catch
                    {
                        // Skip files that cause issues
                    }
                    
                    processed++;
                }
                
                // Update progress
                if (progressCallback != null && processed % 1000 == 0)
                {
                    // For example, 1000 of 2500 processed gives (int)(0.4 * 100) = 40.
                    var progress = (int)((double)processed / totalFiles * 100);
                    progressCallback(progress);
                    await Task.Yield();
                }
            }
            
            // Filter to only groups with duplicates (2 or more files)
            var duplicateFiles = new List<FileInfo>();
            foreach (var kvp in fileGroups)
            {
                // A group of one has no duplicate, so it is dropped together with its file.
                if (kvp.Value.Count > 1)
                {
                    duplicateGroups[kvp.Key] = kvp.Value;
                    
                    // Add all duplicates to the duplicate files list
                    duplicateFiles.AddRange(kvp.Value);
                }
            }
            
            // Update largeFiles to contain only duplicate files
            largeFiles.Clear();
            // From here largeFiles holds only group members; a rerun after deletion therefore
            // regroups just the survivors, and a group reduced to one file disappears along with
            // that file.
            largeFiles.AddRange(duplicateFiles);
            
            // Final progress update
            progressCallback?.Invoke(100);
        }

        /// <summary>
        /// Builds ListViewItems in batches of 100 and adds each batch through UpdateUI, yielding
        /// between batches so the form keeps processing messages for large result sets.
        /// </summary>
        private async Task DisplayFilesAsync()
        {
            var sortedFiles = largeFiles.OrderByDescending(f => f.Length).ToList();
            // Captured once before the loop so the column setup and every row rely on the same
            // answer.
            bool hasDuplicates = duplicateGroups.Count > 0;
            
            // Update UI setup on main thread
            int totalItems = sortedFiles.Count;
            UpdateUI(() => {
                listViewFiles.Items.Clear();
                chkSelectAll.Checked = false;
                
                // Add duplicate column if we have duplicates
                if (hasDuplicates && listViewFiles.Columns.Count == 3)
                {
                    var duplicateColumn = new ColumnHeader { Text = "Duplicates", Width = 100 };
                    listViewFiles.Columns.Add(duplicateColumn);
                }
                else if (!hasDuplicates && listViewFiles.Columns.Count > 3)
                {
                    while (listViewFiles.Columns.Count > 3)
                    {
                        listViewFiles.Columns.RemoveAt(3);
                    }
                }
            });
            
            // Add items in batches to avoid UI freezing
            for (int i = 0; i < totalItems; i += 100)
            {
                var batch = sortedFiles.Skip(i).Take(100);
                var items = new List<ListViewItem>();
                
                foreach (FileInfo file in batch)
                {
                    var item = new ListViewItem(file.Name);
                    item.SubItems.Add(file.FullName);
                    item.SubItems.Add(FormatFileSize(file.Length));
                    item.Tag = file;
                    
                    // Add duplicate information or color-coding
                    if (hasDuplicates)
                    {
                        var key = $"{file.Name.ToLowerInvariant()}_{file.Length}";
                        if (duplicateGroups.ContainsKey(key))
                        {
                            var duplicateCount = duplicateGroups[key].Count;
                            
                            // Add duplicate count column
                            if (listViewFiles.Columns.Count > 3)
                            {
                                item.SubItems.Add($"({duplicateCount} copies)");
                            }
                            
                            // Color-code duplicates
                            item.BackColor = Color.LightYellow;
                            item.ToolTipText = $"This file has {duplicateCount} duplicate(s) with the same name and size.";
                        }
                        else if (listViewFiles.Columns.Count > 3)
                        {
                            item.SubItems.Add(""); // No duplicates
                        }
                    }
                    
                    items.Add(item);
                }
                
                // Add batch to UI on main thread
                UpdateUI(() => {
                    listViewFiles.Items.AddRange(items.ToArray());
                    UpdateFileCount();
                    // The lambda captures the loop variable i; it sees the current batch's value
                    // because UpdateUI runs the action before returning. With 250 items: 100/250
                    // gives 40%, 200/250 gives 80%, and 300/250 gives 120, clamped to 100.
                    var progress = (int)((double)(i + 100) / totalItems * 100);
                    if (progress > 100) progress = 100;
                    lblStatus.Text = $"Displaying results... {progress}%";
                });
                
                // Yield to prevent blocking
                await Task.Yield();
            }
            
            // Final count update
            UpdateUI(() => {
                UpdateFileCount();
            });
        }

        /// <summary>
        /// Nothing is deleted unless at least one row is checked and the user answers Yes in the
        /// confirmation box.
        /// </summary>
        private void btnDeleteSelected_Click(object sender, EventArgs e)
        {
            if (listViewFiles.CheckedItems.Count == 0)
            {
                MessageBox.Show("No files selected for deletion.", "No Selection", 
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            var result = MessageBox.Show(
                $"Are you sure you want to delete {listViewFiles.CheckedItems.Count} selected file(s)?\n\n" +
                "This action cannot be undone!",
                "Confirm Delete",
                MessageBoxButtons.YesNo,
                MessageBoxIcon.Warning);

            if (result == DialogResult.Yes)
            {
                DeleteSelectedFiles();
            }
        }

        /// <summary>
        /// Deletes each checked file with File.Delete, which does not use the Recycle Bin. Each
        /// failure shows its own message and leaves that row checked in the list.
        /// </summary>
        private void DeleteSelectedFiles()
        {
            int deletedCount = 0;
            var itemsToRemove = new List<ListViewItem>();
            
            foreach (ListViewItem item in listViewFiles.CheckedItems)
            {
                try
                {
                    var fileInfo = (FileInfo)item.Tag;
                    File.Delete(fileInfo.FullName);
                    // Rows are removed after the loop, because removing them here would change
                    // CheckedItems while it is being enumerated.
                    itemsToRemove.Add(item);
                    deletedCount++;
                    
                    // Remove from our list
                    largeFiles.Remove(fileInfo);
                }
                catch (Exception ex)
                {
                    MessageBox.Show($"Error deleting file {item.Text}: {ex.Message}", 
                        "Delete Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            
            // Remove deleted items from ListView
            foreach (var item in itemsToRemove)
            {
                listViewFiles.Items.Remove(item);
            }
            
            UpdateFileCount();
            lblStatus.Text = $"Deleted {deletedCount} file(s).";
            
            // Refresh duplicate analysis if we were in duplicate mode
            if (duplicateGroups.Count > 0)
            {
                // Regrouping from largeFiles, which now holds only the surviving group members,
                // drops any group left with a single file.
                duplicateGroups.Clear();
                lblStatus.Text += " Refreshing duplicate analysis...";
                // Repaints the status text before the background refresh starts.
                Application.DoEvents();
                
                // Re-run duplicate analysis in background
                Task.Run(async () => {
                    // The task is started without awaiting. Grouping runs on a pool thread, then
                    // DisplayFiles rebuilds the list on the UI thread through UpdateUI and
                    // replaces the status text set above.
                    await FindDuplicateFilesAsync(null);
                    
                    UpdateUI(() => {
                        DisplayFiles();
                        lblStatus.Text = $"Deleted {deletedCount} file(s). Duplicate analysis refreshed.";
                    });
                });
            }
        }

        private void menuItemOpenLocation_Click(object sender, EventArgs e)
        {
            // Acts on the first selected row only and does nothing when no row is selected; the
            // double-click handler below behaves the same way.
            if (listViewFiles.SelectedItems.Count > 0)
            {
                var fileInfo = (FileInfo)listViewFiles.SelectedItems[0].Tag;
                OpenFileLocation(fileInfo.FullName);
            }
        }

        private void listViewFiles_DoubleClick(object sender, EventArgs e)
        {
            if (listViewFiles.SelectedItems.Count > 0)
            {
                var fileInfo = (FileInfo)listViewFiles.SelectedItems[0].Tag;
                OpenFileLocation(fileInfo.FullName);
            }
        }

        private void OpenFileLocation(string filePath)
        {
            try
            {
                // Explorer's /select switch opens the containing folder with the file highlighted;
                // the path is quoted so spaces do not split the argument.
                System.Diagnostics.Process.Start("explorer.exe", $"/select,\"{filePath}\"");
            }
            catch (Exception ex)
            {
                MessageBox.Show($"Error opening file location: {ex.Message}", "Error", 
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
