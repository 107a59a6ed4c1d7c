/*
 * Applies numbered SQL script files to the database and makes employee picture thumbnails. Update
 * runs the .txt scripts in the configured folder in numeric order and skips numbers already
 * recorded. It records each number once its script has run. CopyEmpPicture writes a 40 by 55 PNG
 * beside each employee's 0.png.
 */
using AutoMapper;
using BLL.Workflow.AppServices;
using FluentValidation.AspNetCore;
using Hangfire;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http.Features;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Newtonsoft.Json;
using System;
using System.IO;
using System.Linq;
using System.Data;
using System.Text.RegularExpressions;
using Newtonsoft.Json.Serialization;
using Microsoft.Extensions.Hosting;
using SharedKernel.Global;
using Microsoft.Extensions.Configuration.UserSecrets;
using DAL.Workflow.ApplicationContext;
using System.Drawing;
using Microsoft.Extensions.Logging;

namespace API.Workflow
{
    public static class UpdateDataBaseWithFile
    {
        public static void Update(ILogger logger)
        {

            try
            {
                string SqlScriptFolderPath = AppConfiguration.SqlScriptFolderPath;
                DirectoryInfo scriptFolder = new DirectoryInfo(SqlScriptFolderPath);
                var allFiles = scriptFolder.GetFiles("*.txt"); //Getting Text files
                if (allFiles.Length == 0)
                    return;
                // The number is the text between the first hyphen and the next dot, so
                // "Update-12.txt" gives 12 and sorts after 2. A name without that part throws
                // here, and the outer catch logs it.
                var sortedFiles = allFiles.OrderBy(p => int.Parse(p.Name.Split('-')[1].Split('.')[0])).ToList();
                DAL.Workflow.IRepositories.IDatabaseConfigurationRepo databaseConfigurationRepo = new DAL.Workflow.Repositories.DatabaseConfigurationRepo();
                databaseConfigurationRepo.CreateConfigurationUpdatesTable();
                var updatedNoLst = databaseConfigurationRepo.GetConfigurationUpdateNumbers();
                // Numbers are compared as Int16 here, so a number above 32767 throws and ends the
                // whole run.
                sortedFiles = sortedFiles.Where(x => !updatedNoLst.Contains(Convert.ToInt16(x.Name.Split('-')[1].Split('.')[0]))).ToList();

                foreach (FileInfo file in sortedFiles)
                {
                    // The path is joined by plain concatenation, so SqlScriptFolderPath must end
                    // with a separator.
                    string filePath = SqlScriptFolderPath + file.Name;
                    try
                    {
                        databaseConfigurationRepo.ExecuteFile(File.ReadAllText(filePath));
                    }
                    catch (Exception ex)
                    {
                        // An empty file whose whole-file run failed is not retried, and it is
                        // still recorded below as applied.
                        if (File.ReadAllText(filePath).Length > 0)
                        {
                            string script = File.ReadAllText(filePath);
                            // GO lines separate batches and are not SQL, so the script is split on
                            // lines holding only GO in any case. For example, two GO lines give
                            // three commands, and blank ones are skipped.
                            string[] commands = Regex.Split(script, @"^\s*GO\s*$", RegexOptions.Multiline | RegexOptions.IgnoreCase);
                            // Every command is attempted even after one fails; only the first
                            // error is kept.
                            Exception commandError = null;
                            foreach (string commandText in commands.Where(x => !string.IsNullOrWhiteSpace(x)))
                            {
                                try
                                {
                                    databaseConfigurationRepo.UpdateDatabase(commandText);
                                }
                                catch (Exception commandException) { commandError ??= commandException; }
                            }
                            // Rethrowing leaves this file unrecorded and, through the outer catch,
                            // stops all later files.
                            if (commandError != null)
                                throw commandError;

                        }
                    }


                    var UpdateNo = Convert.ToInt16(file.Name.Split('-')[1].Split('.')[0]);
                    DateTime UpdateDate = DateTime.Now;
                    // Reached only when the script ran whole or every command succeeded, so a
                    // recorded number is not run again next time.
                    databaseConfigurationRepo.SaveConfigurationUpdate(UpdateNo, UpdateDate);

                }
            }
            catch (Exception ex) { logger.LogError(ex, "Updating the database from the script files failed"); }

        }

        public static void CopyEmpPicture()
        {
            try
            {
                var ErpImages = AppConfiguration.ErpPhysicalPath;
                foreach (var item in ConnectionManager.BranchLst)
                {
                    // Forward slashes join the configured path with the branch's data-center
                    // folder name, so that path must end with a separator.
                    var clientPath = ErpImages + "_DC/" + item.DCenterFolderName + "/EmployeesImage";

                    if (!Directory.Exists(clientPath))
                    {
                        Directory.CreateDirectory(clientPath);
                    }

                    var dirEmployees = Directory.GetDirectories(clientPath);

                    foreach (var employeeDir in dirEmployees)
                    {
                        try
                        {
                            var dirEmployeeCode = new DirectoryInfo(employeeDir).Name;
                            int? EmpCode = null;
                            Guid? UserId = null;
                            // Only folders named by an integer or a Guid are processed; any other
                            // name is skipped.
                            if (int.TryParse(dirEmployeeCode, out int tmpIntEmpCode))
                            {
                                EmpCode = tmpIntEmpCode;
                            }
                            else if (Guid.TryParse(dirEmployeeCode, out Guid tmpGuidUserId))
                            {
                                UserId = tmpGuidUserId;
                            }
                            else
                            {
                                continue;
                            }

                            var employeeFiles = Directory.GetFiles(employeeDir);
                            foreach (var file in employeeFiles)
                            {

                                var fileName = employeeDir + "/1.png";

                                var actualfileName = Path.GetFileName(file);
                                // Only 0.png, matched without regard to case, is resized, and only
                                // while 1.png is absent, so a rerun leaves existing thumbnails
                                // alone.
                                if (actualfileName.ToLower() != "0.png" || File.Exists(fileName))
                                    continue;

                                using Image picture = Image.FromFile(file);

                                // The Bitmap constructor scales to exactly 40 by 55 and does not
                                // keep the aspect ratio.
                                Image thumb = ResizeImage(picture, new Size(40, 55));
                                thumb.Save(fileName, System.Drawing.Imaging.ImageFormat.Png);

                                thumb.Dispose();
                            }
                        }
                        catch (Exception ex)
                        {
                        }
                    }
                }



            }
            catch (Exception ex) { }
        }

        public static Image ResizeImage(Image imgToResize, Size size)
        {
            return new Bitmap(imgToResize, size);
        }
    }
}
