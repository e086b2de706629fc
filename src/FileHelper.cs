/*
 * File utilities used by the download manager. They compute lowercase hex MD5 digests of bytes,
 * streams or files, read and write text line by line, copy directory trees, and copy from
 * Unity-readable locations through a WWW coroutine. They also create files and folders. Most
 * methods that take a path first pass it through NormalPath, which only removes carriage returns,
 * line feeds, tabs and backspace characters.
 */
using System;
using System.Collections;
using System.Security.Cryptography;
using TalviNia;
using NorberoEngine;
using UnityEngine;

public class FileHelper : Singleton<FileHelper>
{
    #region MD5

    public string GetMD5(byte[] bytes)
    {
        // Each hash byte becomes two lowercase hex digits, giving a 32-character string.
        // DynamicNetManager compares this string with the server's value using an exact,
        // case-sensitive comparison.
        MD5 md5 = MD5.Create();
        byte[] hash = md5.ComputeHash(bytes);

        System.Text.StringBuilder builder = new System.Text.StringBuilder();
        for (int i = 0; i < hash.Length; i++)
        {
            builder.Append(hash[i].ToString("x2"));
        }

        return builder.ToString();
    }

    public string GetMD5(System.IO.Stream stream)
    {
        MD5 md5 = MD5.Create();
        byte[] hash = md5.ComputeHash(stream);
        System.Text.StringBuilder builder = new System.Text.StringBuilder();
        for (int i = 0; i < hash.Length; i++)
        {
            builder.Append(hash[i].ToString("x2"));
        }

        return builder.ToString();
    }

    public string GetMD5(string fileFullName)
    {
        // FileMode.Open throws if the file does not exist.
        System.IO.FileStream fs = System.IO.File.Open(fileFullName, System.IO.FileMode.Open);

        string md5 = GetMD5(fs);

        fs.Close();

        return md5;
    }

    #endregion

    private System.Collections.Generic.List<string> ReadTxtFileByLine(string filePath)
    {
        System.Collections.Generic.List<string> dataList = new System.Collections.Generic.List<string>();
        // Returns one entry per line without line terminators; an empty file gives an empty list.
        using (System.IO.StreamReader sr = System.IO.File.OpenText(filePath))
        {
            string content = string.Empty;
            while ((content = sr.ReadLine()) != null)
            {
                dataList.Add(content);
            }
            sr.Close();
        }
        return dataList;
    }

    public void WriteTxtFileByLine(System.Collections.Generic.List<string> Content, string fileFullName)
    {
        // CreateText overwrites any existing file, and each entry is written followed by a
        // newline.
        System.IO.StreamWriter sw = System.IO.File.CreateText(fileFullName);
        foreach (string str in Content)
        {
            sw.WriteLine(str);
        }
        sw.Close();
    }
    #region 文件拷贝

    /// <summary>
    /// 拷贝文件
    /// </summary>
    /// <param name="sourceFileName"></param>
    /// <param name="destFileName"></param>
    public void CopyFile(string sourceFileName, string destFileName)
    {
        sourceFileName = NormalPath(sourceFileName);
        destFileName = NormalPath(destFileName);

        // An existing destination file is overwritten.
        System.IO.File.Copy(sourceFileName, destFileName, true);
    }

    /// <summary>
    /// 拷贝整个文件目录
    /// </summary>
    /// <param name="source">资源文件目录</param>
    /// <param name="target">目标目录</param>
    public void CopyAllTo(System.IO.DirectoryInfo source, System.IO.DirectoryInfo target)
    {
        //相同文件不做处理
        if (source.FullName.ToLower() == target.FullName.ToLower()) { return; }
        //检查拷贝到的目的文件路径是否存在,不存在则创建
        if (!System.IO.Directory.Exists(target.FullName))
        {
            System.IO.Directory.CreateDirectory(target.FullName);
        }

        //获取所有文件
        foreach (System.IO.FileInfo fi in source.GetFiles())
        {
            // Files in each folder are copied with overwrite. Then each subfolder is created under
            // the target and copied recursively, so the target receives the whole tree, and files
            // that exist only in the target stay.
            fi.CopyTo(System.IO.Path.Combine(target.ToString(), fi.Name), true);
        }

        //拷贝子目录
        foreach (System.IO.DirectoryInfo diSourceSubDir in source.GetDirectories())
        {
            System.IO.DirectoryInfo nextTargetSubDir = target.CreateSubdirectory(diSourceSubDir.Name);
            CopyAllTo(diSourceSubDir, nextTargetSubDir);
        }
    }

    /// <summary>
    /// 拷贝整个文件目录
    /// </summary>
    /// <param name="source">源文件</param>
    /// <param name="target">目标文件</param>
    public void CopyAllTo(string source, string target)
    {
        // Only control characters are stripped before both paths are wrapped in DirectoryInfo for
        // the recursive copy.
        source = NormalPath(source);
        target = NormalPath(target);

        System.IO.DirectoryInfo sourceDir = new System.IO.DirectoryInfo(source);
        System.IO.DirectoryInfo targetDir = new System.IO.DirectoryInfo(target);

        //如果目标路径不存在,则创建目标路径
        CopyAllTo(sourceDir, targetDir);
    }

    #endregion

    #region UNITY 文件

    /// <summary>
    /// 拷贝Unity 文件到 外置文件内
    /// </summary>
    /// <param name="unityFile">Unity文件</param>
    /// <param name="toFile">外置文件</param>
    public void CopyUnityToExternal(MonoBehaviour behaviour, string unityFile, string toFile, OnCopyUnityToExternalFinish finish)
    {                
        // The copy runs on the given behaviour's coroutines and completes on a later frame, after
        // the WWW request returns.
        behaviour.StartCoroutine(CopyUnityToExternal(unityFile, toFile, finish));
    }

    public IEnumerator CopyUnityToExternal(string unityFile, string toFile, OnCopyUnityToExternalFinish finish)
    {              
        unityFile = NormalPath(unityFile);
        WWW www = new WWW(unityFile);
        yield return www;

        // On error the bytes are only logged and nothing is written to the destination.
        if (www.error == null)
        {
            toFile = NormalPath(toFile);
            CreateFile(toFile, www.bytes);            
        }
        else
        {
            Debug.Log("error == " + www.error);
            Debug.Log(unityFile);
            Debug.Log(www.bytes.Length);
        }        
        // finish runs after both success and error, so callers that count completions still reach
        // zero when a copy fails.
        if (finish != null)
        {                
            finish();
        }
    }

    #endregion



    #region 创建文件

    /// <summary>
    /// 创建文件
    /// </summary>
    /// <param name="fileName"></param>
    /// <param name="bytes"></param>
    public void CreateFile(string fileName, byte[] bytes)
    {
        // File.Create replaces any existing file. The parent folder must already exist, and the
        // callers in DynamicNetManager create it first with CreateFloder.
        fileName = NormalPath(fileName);
        // 创建文件
        System.IO.FileStream fs = System.IO.File.Create(fileName);
        fs.Write(bytes, 0, bytes.Length);
        fs.Close();
    }

    /// <summary>
    /// 创建文件夹
    /// </summary>
    /// <param name="floderPath"></param>
    /// <param name="startIndex"></param>
    /// <param name="endIndex"></param>
    public void CreateFloder(string floderPath, int startIndex = 0, int endIndex = 0)
    {
        floderPath = NormalPath(floderPath);

        if (endIndex > startIndex)
        {
            // Keeps characters from startIndex through endIndex inclusive: for "a/b/c.txt" with
            // end index 3 this yields "a/b/". When endIndex is not greater than startIndex, the
            // whole path is used as the folder.
            floderPath = floderPath.Substring(startIndex, endIndex - startIndex + 1);
        }

        if (!System.IO.Directory.Exists(floderPath))
        {
            System.IO.Directory.CreateDirectory(floderPath);
        }
    }

    #endregion
    public string NormalPath(string path)
    {
        // Only these four control characters are removed. Slashes and case are left as given, so
        // callers replace backslashes themselves.
        path = path.Replace("\r", string.Empty).Replace("\n", string.Empty).Replace("\t", string.Empty).Replace("\b", string.Empty);
        return path;
    }

    #region 委托方法

    /// <summary>
    /// CopyUnityToExternal calls this when a copy attempt ends, whether it succeeded or not.
    /// </summary>
    public delegate void OnCopyUnityToExternalFinish();

    #endregion
}
