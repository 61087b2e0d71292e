/*
 * Gathers the client's shared plumbing: Finger declares native fingerprint-device entry points and
 * their return codes, RemoteData holds the session and forwards user, client, consumption, picture
 * and fingerprint requests to one server proxy, and FingerData keeps fingerprint templates in a
 * local file. Login replaces RemoteData.ActorInfo, and every later server call sends whatever
 * ActorInfo holds; before Login that is a freshly constructed LoginInfo. Most wrappers turn thrown
 * exceptions into ErrorCode results instead of letting them propagate, and ShowResult displays
 * such a result. RemoteData.GetFinger writes the downloaded template file through
 * FingerData.SaveFinger, and GetFingerTemplate later scans that file, calling the native
 * Match2Finger on each record.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.IO;
using System.Windows.Forms;
using BELVEVEX.MRYServer;

namespace BELVEVEX.Data
{
    #region GlobalVariant

    /// <summary>
    /// Holds the native device's return codes, the image dimensions and P/Invoke declarations. Byte
    /// arrays are marshalled as pointers to their data, so the caller must allocate each buffer at
    /// the size the native side expects before calling. Code in this file treats a Match2Finger
    /// return of 0, the value of RET_OK, as a match.
    /// </summary>
    public class Finger
    {
        public static int RET_OK = 0;
        public static int ERR_PARAMETER = 14;
        public static int ERR_COMM = 99;
        public static int ERR_NODEVICE = 100;
        public static int ERR_NOMEMORY = 101;
        public static int ERR_OPENFILE = 102;
        public static int ERR_CREATEFILE = 103;
        public static int ERR_READFILE = 104;
        public static int ERR_WRITEFILE = 105;
        public static int ERR_IMAGESIZE = 106;
        public static int ERR_FILETYPE = 107;
        public static int ERR_IMAGEBITCOUNT = 108;
        public static int ERR_NOTONEFINGER = 109;
        public static int ERR_NOTOPENDEVICE = 112;
        public static int ERR_DEVICETYPE = 113;
        public static int ERR_TIMEOUT = 201;
        public static int ERR_NOFINGER = 202;
        public static int ERR_NOTFINGER = 203;
        public static int ERR_UNKNOWN = 999;

        /// <summary>
        /// Device number passed to every native call in this file, including the matching in
        /// FingerData.GetFingerTemplate.
        /// </summary>
        public static int DEVICEID = 0;
        public static int ImageHeight = 304;
        public static int ImageWidth = 256;
        /// <summary>
        /// Copied once when the class is initialised, so later assignments to ImageHeight or
        /// ImageWidth do not change DisplayHeight or DisplayWidth.
        /// </summary>
        public static int DisplayHeight = ImageHeight;
        public static int DisplayWidth = ImageWidth;

        [DllImport("FINGERSDK.dll")]
        public static extern int OpenFingerDevice(int DeviceID);
        [DllImport("FINGERSDK.dll")]
        public static extern void CloseFingerDevice(int DeviceID);
        [DllImport("FINGERSDK.dll")]
        public static extern int GetFinger(int DeviceID, byte[] pImage);
        [DllImport("FINGERSDK.dll")]
        public static extern int SizeBMP(byte[] pOldImage, int OldWidth, int OldHeight, byte[] pNewImage, int NewWidth, int NewHeight);
        [DllImport("FINGERSDK.dll")]
        public static extern int DisplayBMP(IntPtr hwnd, byte[] pImage, int width, int height, int left, int top);
        [DllImport("FINGERSDK.dll")]
        public static extern int SaveToBMP(byte[] pImage, string FileName);
        [DllImport("FINGERSDK.dll")]
        public static extern int LoadFromBMP(string FileName, byte[] pImage);
        [DllImport("FINGERSDK.dll")]
        public static extern int GetCharacter(int DeviceID, byte[] pImage, byte[] pCharacter);
        [DllImport("FINGERSDK.dll")]
        public static extern int GetTemplate(int DeviceID, byte[] pFinger1, byte[] pFinger2, byte[] pTemplate);
        [DllImport("FINGERSDK.dll")]
        public static extern int Match2Finger(int DeviceID, byte[] pCharacter, byte[] pTemplate, int FingerNum, int Security);

    }
    #endregion //GlobalVariant

    /// <summary>
    /// 全局数据结构
    /// </summary>
    public class RemoteData
    {
        public static byte[] sbFingerTemplate;
        public static byte[] sbFingerCharacter;
        public static int sbClientID;
        private static ErrorCode err = new ErrorCode();
        /// <summary>
        /// Session sent with every server request; Login overwrites it through its out parameter,
        /// and CreateUser reads its LoginID.
        /// </summary>
        public static LoginInfo ActorInfo = new LoginInfo();
        /// <summary>
        /// Single proxy shared by all wrappers below; any call on it may throw, which is why each
        /// wrapper catches.
        /// </summary>
        private static Beauty IServer = new Beauty();

        public static string[] Provinces = new string[]{"广东", "广西", "北京", "天津", "河北", "山西", "内蒙古",
                                                        "辽宁", "吉林", "黑龙江", "上海", "江苏", "浙江", "安徽",
                                                        "福建", "江西", "山东", "河南", "湖北", "湖南", "青海", "重庆",
                                                        "四川", "海南", "贵州", "云南", "陕西", "甘肃", "宁夏", "新疆",
                                                        "西藏"};
        public static int DefaultIndex = 0;
        private static string source = @"Provider=Microsoft.Jet.OLEDB.4.0;Data Source="
                                         + @"C:\Inetpub\wwwroot\BeautyParlor\MRYDB.mdb;";

        /// <summary>
        /// Private so the class cannot be instantiated; every member is static.
        /// </summary>
        private RemoteData()
        {
        }

        #region 字符串封装

        /// <summary>
        /// 得到分页查询的SQL语句
        /// </summary>
        /// <param name="tblName">表名</param>
        /// <param name="fields">字段列表</param>
        /// <param name="orderField">排序字段</param>
        /// <param name="where">查询条件</param>
        /// <param name="pageSize">页面行数</param>
        /// <param name="pageIndex">当前页数</param>
        /// <param name="orderType">排序方式</param>
        /// <returns>分页查询的SQL语句</returns>
        public static string GetQueryPageSQL(string tblName, string fields,
                                              string orderField, string where, int pageSize, int pageIndex, int orderType)
        {
            string strSortType = string.Empty;
            string strSQL = string.Empty;

            string strTmp = string.Empty;
            string strOrder = string.Empty;
            // Any nonzero orderType selects descending order, which pages with "<" against the
            // smallest key already shown; zero selects ascending order with ">" against the
            // largest.
            if (orderType != default(int))
            {
                strSortType = "<(select min";
                strOrder = " order by [" + orderField + "] desc";
            }
            else
            {
                strSortType = ">(select max";
                strOrder = " order by [" + orderField + "] asc";
            }

            // pageIndex is 1-based; the first page needs no subquery because no rows are skipped.
            if (pageIndex == 1)
            {
                // A null where is not equal to string.Empty, so it takes the filtered branch.
                if (where == string.Empty)
                {
                    strTmp = "select top {0} {1} from [{2}] {3} ";
                    strSQL = string.Format(strTmp, pageSize, fields, tblName, strOrder);
                }
                else
                {
                    strTmp = "select top {0} {1} from [{2}] where ({3}) {4}";
                    strSQL = string.Format(strTmp, pageSize, fields, tblName, where, strOrder);
                }
            }
            else
            {
                if (where == string.Empty)
                {
                    // Skips the first (pageIndex - 1) * pageSize rows by comparing orderField
                    // against the max or min of those rows. Example: pageSize 10, pageIndex 3,
                    // ascending gives "select top 10 f from [t] where [id] >(select max ([id])
                    // from (select top 20 f from [t] order by [id] asc) as tblTmp) order by [id]
                    // asc". Paging is only correct if orderField values are unique.
                    strTmp = "select top {0} {1} from [{2}] where [{3}] {4} ([{5}])" +
                     " from (select top {6} {7} from [{8}] {9}) as tblTmp) {10}";
                    strSQL = string.Format(strTmp, pageSize, fields, tblName, orderField, strSortType, orderField,
                                           (pageIndex - 1) * pageSize, fields, tblName, strOrder, strOrder);
                }
                else
                {
                    // The filter is applied both inside the subquery and in the outer query, so
                    // the skipped rows and the returned rows come from the same filtered set.
                    strTmp = "select top {0} {1} from [{2}] where [{3}] {4} ([{5}])" +
                    " from (select top {6} {7} from [{8}] where ({9}) {10} ) as tblTmp) and ({11}) {12} ";
                    strSQL = string.Format(strTmp, pageSize, fields, tblName, orderField, strSortType, orderField,
                                           (pageIndex - 1) * pageSize, fields, tblName, where, strOrder, where, strOrder);
                }
            }
            return strSQL;
        }
        #endregion //字符串封装

        #region WebServices
        /// <summary>
        /// Every exception maps to code 200 with a fixed network-error message; the exception's own
        /// details are not put into the result.
        /// </summary>
        private static ErrorCode CheckException(Exception ex)
        {
            ErrorCode result = new ErrorCode();
            result.Code = 200;
            result.Msg = "网络访问异常，请检查网络连接是否正常!";
            return result;
        }
        #region Upload & Download

        public static ErrorCode GetPictureInfo(int ClientID, int nIndex, out string FileName,out string picDes)
        {
            ErrorCode err = new ErrorCode();
            FileName = string.Empty;
            picDes = string.Empty;
            byte[] buffer = null;
            // Local folder for downloaded pictures, created on demand before the download.
            string filepath = AppDomain.CurrentDomain.BaseDirectory + @"Pic\";
            if (!Directory.Exists(filepath))
            {
                Directory.CreateDirectory(filepath);
            }
            FileStream fs = null;
            MemoryStream ms = null;
            try
            {
                err = IServer.GetFile(ActorInfo, ClientID, nIndex, out buffer,out FileName, out picDes);
                // The code check comes first, so buffer.Length is only read after a reported
                // success; a null buffer with success would throw and be caught as code 100.
                if (err.Code == (int)ErrorCodeType.SUCCESS && (buffer.Length != 0))
                {
                    // Resolves the server-supplied name against the Pic folder and refuses any
                    // name whose full path lands outside it; for example "..\a.jpg" resolves to
                    // the parent folder and ends as code 100.
                    string fullPath = Path.GetFullPath(Path.Combine(filepath, FileName));
                    if (!fullPath.StartsWith(Path.GetFullPath(filepath), StringComparison.OrdinalIgnoreCase))
                    {
                        throw new IOException("文件名无效!");
                    }
                    ms = new MemoryStream(buffer);
                    // On success the out FileName changes from the server's name to the full local
                    // path just written; on failure it keeps whatever the server returned.
                    FileName = fullPath;
                    // FileMode.Create overwrites an existing picture of the same name.
                    fs = new FileStream(FileName, FileMode.Create);
                    ms.WriteTo(fs);
                }
            }
            catch (Exception ex)
            {
                // Local exceptions, including the refused path and any thrown by the server call,
                // yield code 100 with the exception message, unlike the 200 from CheckException.
                err.Code = 100;
                err.Msg = ex.Message;
            }
            finally
            {
                if (fs != null)
                {
                    fs.Close();
                }
                if (ms != null)
                {
                    ms.Close();
                }
            }
            return err;
        }

        public static ErrorCode UploadDescription(int ClientID, int nIndex, string desc)
        {
            try
            {
                return IServer.UploadDescription(ActorInfo, ClientID, nIndex, desc);
            }
            catch (Exception ex)
            {
                return CheckException(ex);
            }
        }

        public static ErrorCode UploadFile(int ClientID, int nIndex, string FileName, string picDes)
        {
            ErrorCode err = new ErrorCode();
            FileStream fs = null;
            try
            {
                FileInfo fileInfo = new FileInfo(FileName);
                // Reads the whole file into memory, then sends only fileInfo.Name, the name
                // without its folder, along with the bytes.
                byte[] buffer = new byte[fileInfo.Length];
                fs = fileInfo.OpenRead();
                fs.Read(buffer, 0, (int)fileInfo.Length);
                err = IServer.UploadFile(ActorInfo, buffer, ClientID, nIndex, fileInfo.Name, picDes);
            }
            catch (Exception ex)
            {
                err.Code = 100;
                err.Msg = ex.Message;
            }
            finally
            {
                if (fs != null)
                {
                    fs.Close();
                }
            }
            return err;
        }

        public static ErrorCode SaveFingerTemplate(int ClientID, byte[] template)
        {
            try
            {
                return IServer.SaveFinger(ActorInfo, ClientID, template);
            }
            catch (Exception ex)
            {
                return CheckException(ex);
            }
        }

        #endregion //Upload & Download
        #region User

        public static ErrorCode Login(LoginInfo info)
        {
            try
            {
                // Replaces the shared session with what the server returns; all later wrappers
                // send this new ActorInfo.
                return IServer.Login(info, out ActorInfo);
            }
            catch (Exception ex)
            {
                return CheckException(ex);
            }
        }

        public static ErrorCode Logout()
        {
            ErrorCode result = new ErrorCode();
            try
            {
                result = IServer.Logout(ActorInfo);
            }
            catch (Exception)
            {
                // A failed logout reports code 1 rather than the 200 used elsewhere.
                result.Code = 1;
                result.Msg = "退出失败!";
            }
            return result;
        }

        public static void ShowResult(ErrorCode result)
        {
            String title = String.Empty;
            MessageBoxIcon icon = MessageBoxIcon.None;
            // Success shows no icon and failure shows the error icon; the text always comes from
            // result.Msg.
            if (result.Code == (int)ErrorCodeType.SUCCESS)
            {
                title = "操作成功";
                icon = MessageBoxIcon.None;
            }
            else
            {
                title = "操作失败";
                icon = MessageBoxIcon.Error;
            }
            MessageBox.Show(result.Msg, title, MessageBoxButtons.OK, icon);
        }

        public static ErrorCode QueryUser(LoginInfo info, int pageIndex, out LoginInfo[] datas, out int totalPage)
        {
            // Defaults are set first so that callers get null data and one page if the server call
            // throws.
            datas = null;
            totalPage = 1;
            try
            {
                return IServer.QueryUser(info, ActorInfo, pageIndex, out datas, out totalPage);
            }
            catch (Exception ex)
            {
                return CheckException(ex);
            }
        }

        public static ErrorCode CreateUser(LoginInfo info, out LoginInfo newInfo)
        {
            newInfo = null;
            try
            {
                // Stamps the new user with the logged-in user's LoginID before sending.
                info.Creator = RemoteData.ActorInfo.LoginID;
                return IServer.CreateUser(info, ActorInfo, out newInfo);
            }
            catch (Exception ex)
            {
                return CheckException(ex);
            }
        }

        public static ErrorCode DeleteUser(LoginInfo info)
        {
            try
            {
                return IServer.DeleteUser(info, ActorInfo);
            }
            catch (Exception ex)
            {
                return CheckException(ex);
            }
        }

        public static ErrorCode ModifyPwd(LoginInfo info, string oldPwd)
        {
            try
            {
                return IServer.ModifyPwd(info, ActorInfo, oldPwd);
            }
            catch (Exception ex)
            {
                return CheckException(ex);
            }
        }

        #endregion //User
        #region Client

        public static ErrorCode QueryClient(ClientInfo info, int pageIndex, out ClientInfo[] datas, out int totalPage)
        {
            datas = null;
            totalPage = 1;
            try
            {
                return IServer.QueryClient(info, ActorInfo, pageIndex, out datas, out totalPage);
            }
            catch (Exception ex)
            {
                return CheckException(ex);
            }
        }

        public static ErrorCode CreateClient(ClientInfo info, out ClientInfo newInfo)
        {
            newInfo = null;
            try
            {
                return IServer.CreateClient(info, ActorInfo, out newInfo);
            }
            catch (Exception ex)
            {
                return CheckException(ex);
            }
        }

        public static ErrorCode ModifyClient(ClientInfo info)
        {
            try
            {
                return IServer.ModifyClient(info, ActorInfo);
            }
            catch (Exception ex)
            {
                return CheckException(ex);
            }
        }

        public static ErrorCode DeleteClient(ClientInfo info)
        {
            try
            {
                return IServer.DeleteClient(info, ActorInfo);
            }
            catch (Exception ex)
            {
                return CheckException(ex);
            }
        }

        #endregion //Client
        #region Consume

        public static ErrorCode QueryConsume(ConsumInfo info, int pageIndex, out ConsumInfo[] datas, out int totalPage)
        {
            datas = null;
            totalPage = 1;
            try
            {
                return IServer.QueryConsume(info, ActorInfo, pageIndex, out datas, out totalPage);
            }
            catch (Exception ex)
            {
                return CheckException(ex);
            }
        }

        public static ErrorCode CreateConsume(ConsumInfo info, out ConsumInfo newInfo)
        {
            newInfo = null;
            try
            {
                return IServer.CreateConsume(info, ActorInfo, out newInfo);
            }
            catch (Exception ex)
            {
                return CheckException(ex);
            }
        }

        public static ErrorCode ModifyConsume(ConsumInfo info)
        {
            try
            {
                return IServer.ModifyConsume(info, ActorInfo);
            }
            catch (Exception ex)
            {
                return CheckException(ex);
            }
        }

        public static ErrorCode DeleteConsume(ConsumInfo info)
        {
            try
            {
                return IServer.DeleteConsume(info, ActorInfo);
            }
            catch (Exception ex)
            {
                return CheckException(ex);
            }
        }

        #endregion //Consume
        /// <summary>
        /// Downloads the fingerprint data and replaces the local template file with it. A thrown
        /// server call returns CheckException's result before anything is saved, a reported failure
        /// is returned unchanged, and a failed save turns success into code 100.
        /// </summary>
        public static ErrorCode GetFinger()
        {
            byte[] fingerData = null;
            ErrorCode result;
            try
            {
                result = IServer.GetFinger(ActorInfo, out fingerData);
            }
            catch (Exception ex)
            {
                return CheckException(ex);
            }
            if (result.Code == (int)ErrorCodeType.SUCCESS)
            {
                if (FingerData.SaveFinger(fingerData))
                {
                    result.Code = (int)ErrorCodeType.SUCCESS;
                    result.Msg = "下载指纹信息成功!";
                }
                else
                {
                    result.Code = 100;
                    result.Msg = "保存指纹信息失败!";
                }
            }
            return result;
        }

        public static ErrorCode DeletePictureInfo(int ClientID, int picIndex)
        {
            try
            {
                return IServer.DeletePictureInfo(ActorInfo, ClientID, picIndex);
            }
            catch (Exception ex)
            {
                return CheckException(ex);
            }
        }
        #endregion //WebServices

        #region Password
        /// <summary>
        /// Hashes the password with MD5 over its bytes in the system default code page, so the same
        /// password can hash differently on machines with different code pages. Each of the 16 hash
        /// bytes becomes two characters, high nibble then low nibble, each indexing digits; since a
        /// nibble is at most 15 only the first 16 characters of digits are ever used. Example: byte
        /// 0x3A yields digits[3] then digits[10], and the result is always 32 characters.
        /// </summary>
        public static string EncryptionPassword(string pwd)
        {
            string digits = "1qaz3edc2wsx4rfv5tgb6yhn7ujm8ik,9ol.0p;/";
            byte[] buffer = System.Text.Encoding.Default.GetBytes(pwd);
            System.IO.MemoryStream ms = new System.IO.MemoryStream(buffer);
            System.Security.Cryptography.MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
            byte[] b = md5.ComputeHash(ms);

            StringBuilder ret = new System.Text.StringBuilder();
            ret.Length = b.Length * 2;
            for (int i = 0; i < b.Length; i++)
            {
                ret[i * 2] = digits[b[i] >> 4];
                ret[i * 2 + 1] = digits[b[i] & 0xF];
            }
            return ret.ToString();
        }

        /// <summary>
        /// Encrypts the UTF-8 bytes with DES under a key derived from a fixed passphrase and an IV
        /// that is the same on every call, so equal passwords always give equal output, which lets
        /// the result be compared as a stored value. The result is uppercase hex, two characters
        /// per ciphertext byte; DES pads to 8-byte blocks, so a 5-byte password gives 16 hex
        /// characters and an 8-byte one gives 32.
        /// </summary>
        public static string EncryptPwd(string pwd)
        {
            byte[] buffer=System.Text.Encoding.UTF8.GetBytes(pwd);
            DESCryptoServiceProvider des=new DESCryptoServiceProvider();
            PasswordDeriveBytes pdp = new PasswordDeriveBytes("YOUR_DES_PASSPHRASE", null,"MD5", 1);
            byte[] IVBuffer = new byte[8];
            byte[] KeyBuffer = pdp.CryptDeriveKey("DES", "MD5", 0, IVBuffer);
            des.Key = KeyBuffer;
            des.IV = IVBuffer;

            ICryptoTransform encryptor = des.CreateEncryptor();
            MemoryStream memory = new MemoryStream(4096);
            CryptoStream cryptoStream = new CryptoStream(memory, encryptor, CryptoStreamMode.Write);
            cryptoStream.Write(buffer, 0, buffer.Length);
            cryptoStream.FlushFinalBlock();

            // After FlushFinalBlock the stream position equals the ciphertext length; the bytes
            // are read back before closing cryptoStream because closing it also closes the
            // underlying MemoryStream.
            byte[] retBuffer = new byte[memory.Position];
            memory.Position = 0;
            memory.Read(retBuffer, 0, retBuffer.Length);
            cryptoStream.Close();

            StringBuilder ret = new System.Text.StringBuilder();
            foreach (byte b in retBuffer)
            {
                ret.Append(b.ToString("X2"));
            }
            return ret.ToString();
        }
        #endregion
    }

    /// <summary>
    /// Local template store: a flat file of 516-byte records, each a 4-byte ClientID in the
    /// machine's byte order followed by a 512-byte template.
    /// </summary>
    public class FingerData
    {
        static readonly string fileName = AppDomain.CurrentDomain.BaseDirectory + @"Finger.data";
        public FingerData()
        {
        }
        public static bool SaveFinger(byte[] fileFinger)
        {

            FileStream fs = null;
            try
            {
                // FileMode.Create truncates, so this replaces the whole store; a null array throws
                // inside the try and returns false.
                fs = new FileStream(fileName, FileMode.Create, FileAccess.Write);
                fs.Write(fileFinger, 0, fileFinger.Length);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
            finally
            {
                if (fs != null)
                {
                    fs.Close();
                }
            }
        }

        /// <summary>
        /// Rewrites the record for ClientID in place if one exists, otherwise appends one at the
        /// end. Example: with two records (1032 bytes) and a match on the second, the ID is read at
        /// 516 to 520, the position steps back to 516 and the write overwrites bytes 516 to 1032;
        /// with no match the loop stops at 1032 and the record is appended there.
        /// </summary>
        public static bool SaveClientIDFinger(int ClientID, byte[] template)
        {
            const int INTERVALSIZE = 512;
            FileStream fs = null;
            byte[] id = new byte[4];
            try
            {
                fs = new FileStream(fileName, FileMode.OpenOrCreate, FileAccess.ReadWrite);
                // Stops when fewer than 4 ID bytes remain, which leaves the position at the point
                // where a new record is appended.
                while (fs.Read(id, 0, id.Length) == id.Length)
                {
                    if (BitConverter.ToInt32(id, 0) == ClientID)
                    {
                        // Steps back over the ID just read so the write starts at the beginning of
                        // the matching record.
                        fs.Seek(-id.Length, SeekOrigin.Current);
                        break;
                    }
                    fs.Seek(INTERVALSIZE, SeekOrigin.Current);
                }
                id = BitConverter.GetBytes(ClientID);
                fs.Write(id, 0, id.Length);
                // Writes exactly the first 512 bytes of template; a shorter array throws and the
                // method returns false.
                fs.Write(template, 0, INTERVALSIZE);
            }
            catch (Exception)
            {
                return false;
            }
            finally
            {
                if (fs != null)
                {
                    fs.Close();
                }
            }
            return true;
        }

        /// <summary>
        /// Scans the records in file order and returns true with the first ClientID whose template
        /// matches character, passing 2 and 3 as the FingerNum and Security arguments. A missing
        /// file throws inside the try and returns false; on any failure or no match ClientID is 0.
        /// </summary>
        public static bool GetFingerTemplate(byte[] character, out int ClientID)
        {
            ClientID = 0;
            FileStream fs = null;
            byte[] buffer = new byte[512];
            byte[] id = new byte[4];
            try
            {
                fs = new FileStream(fileName, FileMode.Open);
                while (fs.Read(id, 0, id.Length) == id.Length)
                {
                    // ClientID is set before matching, so it already holds this record's ID when a
                    // match returns.
                    ClientID = BitConverter.ToInt32(id, 0);
                    fs.Read(buffer, 0, buffer.Length);
                    if (Finger.Match2Finger(Finger.DEVICEID, character, buffer, 2, 3) == 0)
                    {
                        return true;
                    }
                }
            }
            catch (Exception)
            {
                ClientID = 0;
                return false;
            }
            finally
            {
                if (fs != null)
                {
                    fs.Close();
                }
            }
            ClientID = 0;
            return false;
        }
    }
}
