// Stands in for the Beauty web service (the real server can't be had).
// One operation per method of the client's proxy src/MRYServer/Reference.cs, with the same
// parameter names and out parameters. All state lives in memory and is lost on exit.
using System.ServiceModel;

[ServiceContract(Namespace = "http://tempuri.org/")]
public class BeautyService
{
	const int TemplateSize = 512;

	class Picture
	{
		public byte[] Bytes = new byte[0];
		public string Name = "";
		public string Des = "";
	}

	readonly object sync = new object();
	readonly int pageSize;
	readonly List<LoginInfo> users = new List<LoginInfo>();
	readonly SortedDictionary<int, ClientInfo> clients = new SortedDictionary<int, ClientInfo>();
	readonly SortedDictionary<int, ConsumInfo> consumes = new SortedDictionary<int, ConsumInfo>();
	readonly Dictionary<(int, int), Picture> pictures = new Dictionary<(int, int), Picture>();
	readonly SortedDictionary<int, byte[]> fingers = new SortedDictionary<int, byte[]>();
	int nextClientID = 1;
	int nextConsumeID = 1;

	public BeautyService(IConfiguration config)
	{
		pageSize = config.GetValue("PageSize", 10);
		if (pageSize < 1) pageSize = 10;
		users.Add(new LoginInfo
		{
			LoginID = config["Admin:LoginID"] ?? "admin",
			Password = config["Admin:Password"] ?? "",
			UserType = config.GetValue("Admin:UserType", 0),
			Creator = config["Admin:LoginID"] ?? "admin",
			CreateDate = DateTime.Now
		});
	}

	// ---------- helpers (callers hold the lock) ----------

	LoginInfo FindUser(string loginID)
	{
		return users.FirstOrDefault(u => u.LoginID == loginID);
	}

	bool LoggedIn(LoginInfo actor)
	{
		return actor != null && actor.LoginID != null && FindUser(actor.LoginID) != null;
	}

	static bool Has(string field, string filter)
	{
		return string.IsNullOrEmpty(filter) || (field ?? "").Contains(filter);
	}

	T[] Page<T>(List<T> all, int pageIndex, out int totalPage)
	{
		totalPage = Math.Max(1, (all.Count + pageSize - 1) / pageSize);
		int page = Math.Min(Math.Max(pageIndex, 1), totalPage);
		return all.Skip((page - 1) * pageSize).Take(pageSize).ToArray();
	}

	static ErrorCode NotLoggedIn() { return ErrorCode.Fail("请先登录!"); }

	// ---------- pictures and fingerprints ----------

	[OperationContract]
	public ErrorCode GetFile(LoginInfo actorInfo, int ClientID, int nIndex, out byte[] image, out string picName, out string picDes)
	{
		image = new byte[0];
		picName = "";
		picDes = "";
		lock (sync)
		{
			if (!LoggedIn(actorInfo)) return NotLoggedIn();
			if (pictures.TryGetValue((ClientID, nIndex), out Picture p))
			{
				image = p.Bytes;
				picName = p.Name;
				picDes = p.Des;
			}
			return ErrorCode.Ok("获取图片成功!");
		}
	}

	[OperationContract]
	public ErrorCode DeletePictureInfo(LoginInfo actorInfo, int ClientID, int picIndex)
	{
		lock (sync)
		{
			if (!LoggedIn(actorInfo)) return NotLoggedIn();
			pictures.Remove((ClientID, picIndex));
			return ErrorCode.Ok("删除图片成功!");
		}
	}

	[OperationContract]
	public ErrorCode UploadDescription(LoginInfo actorInfo, int ClientID, int nIndex, string desc)
	{
		lock (sync)
		{
			if (!LoggedIn(actorInfo)) return NotLoggedIn();
			if (!pictures.TryGetValue((ClientID, nIndex), out Picture p))
			{
				p = new Picture();
				pictures[(ClientID, nIndex)] = p;
			}
			p.Des = desc ?? "";
			return ErrorCode.Ok("上传描述成功!");
		}
	}

	[OperationContract]
	public ErrorCode UploadFile(LoginInfo actorInfo, byte[] fs, int ClientID, int nIndex, string picFileName, string picDes)
	{
		lock (sync)
		{
			if (!LoggedIn(actorInfo)) return NotLoggedIn();
			pictures[(ClientID, nIndex)] = new Picture
			{
				Bytes = fs ?? new byte[0],
				Name = picFileName ?? "",
				Des = picDes ?? ""
			};
			return ErrorCode.Ok("上传图片成功!");
		}
	}

	[OperationContract]
	public ErrorCode SaveFinger(LoginInfo actorInfo, int ClientID, byte[] template)
	{
		lock (sync)
		{
			if (!LoggedIn(actorInfo)) return NotLoggedIn();
			if (template == null) return ErrorCode.Fail("指纹数据为空!");
			// Every record is exactly 512 bytes, as the client's finger file expects.
			byte[] t = new byte[TemplateSize];
			Array.Copy(template, t, Math.Min(template.Length, TemplateSize));
			fingers[ClientID] = t;
			return ErrorCode.Ok("保存指纹成功!");
		}
	}

	[OperationContract]
	public ErrorCode GetFinger(LoginInfo actorInfo, out byte[] fileFinger)
	{
		fileFinger = new byte[0];
		lock (sync)
		{
			if (!LoggedIn(actorInfo)) return NotLoggedIn();
			// Records of [ClientID, 4 bytes little-endian][512 template bytes], in ClientID order.
			var ms = new MemoryStream();
			foreach (var f in fingers)
			{
				byte[] id = BitConverter.GetBytes(f.Key);
				if (!BitConverter.IsLittleEndian) Array.Reverse(id);
				ms.Write(id, 0, 4);
				ms.Write(f.Value, 0, TemplateSize);
			}
			fileFinger = ms.ToArray();
			return ErrorCode.Ok("下载指纹信息成功!");
		}
	}

	// ---------- operators ----------

	[OperationContract]
	public ErrorCode Login(LoginInfo info, out LoginInfo actorInfo)
	{
		actorInfo = null;
		lock (sync)
		{
			LoginInfo u = info == null ? null : FindUser(info.LoginID);
			if (u == null || u.Password != info.Password) return ErrorCode.Fail("用户名或密码错误!");
			actorInfo = u.Copy();
			return ErrorCode.Ok("登录成功!");
		}
	}

	[OperationContract]
	public ErrorCode Logout(LoginInfo actorInfo)
	{
		return ErrorCode.Ok("退出成功!");
	}

	[OperationContract]
	public ErrorCode ModifyPwd(LoginInfo info, LoginInfo actor, string oldPwd)
	{
		lock (sync)
		{
			if (!LoggedIn(actor)) return NotLoggedIn();
			LoginInfo u = info == null ? null : FindUser(info.LoginID);
			if (u == null) return ErrorCode.Fail("用户不存在!");
			if (u.LoginID == actor.LoginID && u.Password != oldPwd) return ErrorCode.Fail("原密码错误!");
			u.Password = info.Password;
			return ErrorCode.Ok("修改密码成功!");
		}
	}

	[OperationContract]
	public ErrorCode QueryUser(LoginInfo info, LoginInfo actor, int pageIndex, out LoginInfo[] datas, out int totalPage)
	{
		datas = new LoginInfo[0];
		totalPage = 1;
		lock (sync)
		{
			if (!LoggedIn(actor)) return NotLoggedIn();
			var all = users.Where(u => info == null || Has(u.LoginID, info.LoginID))
						   .Select(u => u.Copy()).ToList();
			datas = Page(all, pageIndex, out totalPage);
			return ErrorCode.Ok("查询操作员成功!");
		}
	}

	[OperationContract]
	public ErrorCode CreateUser(LoginInfo info, LoginInfo actor, out LoginInfo newInfo)
	{
		newInfo = null;
		lock (sync)
		{
			if (!LoggedIn(actor)) return NotLoggedIn();
			if (info == null || string.IsNullOrEmpty(info.LoginID)) return ErrorCode.Fail("用户名不能为空!");
			if (FindUser(info.LoginID) != null) return ErrorCode.Fail("用户名已存在!");
			LoginInfo u = info.Copy();
			u.CreateDate = DateTime.Now;
			users.Add(u);
			newInfo = u.Copy();
			return ErrorCode.Ok("创建用户成功!");
		}
	}

	[OperationContract]
	public ErrorCode DeleteUser(LoginInfo info, LoginInfo actor)
	{
		lock (sync)
		{
			if (!LoggedIn(actor)) return NotLoggedIn();
			LoginInfo u = info == null ? null : FindUser(info.LoginID);
			if (u == null) return ErrorCode.Fail("用户不存在!");
			users.Remove(u);
			return ErrorCode.Ok("删除用户成功!");
		}
	}

	// ---------- clients ----------

	[OperationContract]
	public ErrorCode QueryClient(ClientInfo info, LoginInfo actor, int pageIndex, out ClientInfo[] datas, out int totalPage)
	{
		datas = new ClientInfo[0];
		totalPage = 1;
		lock (sync)
		{
			if (!LoggedIn(actor)) return NotLoggedIn();
			info = info ?? new ClientInfo { ClientID = -1 };
			var all = clients.Values.Where(c =>
					(info.ClientID == -1 || c.ClientID == info.ClientID)
					&& Has(c.ClientName, info.ClientName)
					&& Has(c.IdentityCard, info.IdentityCard)
					&& Has(c.Mobile, info.Mobile)
					&& Has(c.Province, info.Province))
				.Select(c => c.Copy()).ToList();
			datas = Page(all, pageIndex, out totalPage);
			return ErrorCode.Ok("查询客户成功!");
		}
	}

	[OperationContract]
	public ErrorCode CreateClient(ClientInfo info, LoginInfo actor, out ClientInfo newInfo)
	{
		newInfo = null;
		lock (sync)
		{
			if (!LoggedIn(actor)) return NotLoggedIn();
			if (info == null) return ErrorCode.Fail("客户信息为空!");
			ClientInfo c = info.Copy();
			c.ClientID = nextClientID++;
			clients[c.ClientID] = c;
			newInfo = c.Copy();
			return ErrorCode.Ok("创建客户成功!");
		}
	}

	[OperationContract]
	public ErrorCode ModifyClient(ClientInfo info, LoginInfo actor)
	{
		lock (sync)
		{
			if (!LoggedIn(actor)) return NotLoggedIn();
			if (info == null || !clients.ContainsKey(info.ClientID)) return ErrorCode.Fail("客户编号不存在!");
			clients[info.ClientID] = info.Copy();
			return ErrorCode.Ok("修改客户成功!");
		}
	}

	[OperationContract]
	public ErrorCode DeleteClient(ClientInfo info, LoginInfo actor)
	{
		lock (sync)
		{
			if (!LoggedIn(actor)) return NotLoggedIn();
			if (info == null || !clients.Remove(info.ClientID)) return ErrorCode.Fail("客户编号不存在!");
			return ErrorCode.Ok("删除客户成功!");
		}
	}

	// ---------- consumption records ----------

	[OperationContract]
	public ErrorCode QueryConsume(ConsumInfo info, LoginInfo actor, int pageIndex, out ConsumInfo[] datas, out int totalPage)
	{
		datas = new ConsumInfo[0];
		totalPage = 1;
		lock (sync)
		{
			if (!LoggedIn(actor)) return NotLoggedIn();
			info = info ?? new ConsumInfo { ClientID = -1 };
			var all = consumes.Values.Where(r =>
					(info.ClientID == -1 || r.ClientID == info.ClientID)
					&& Has(r.ClientName, info.ClientName)
					&& Has(r.IDCard, info.IDCard))
				.Select(r => r.Copy()).ToList();
			datas = Page(all, pageIndex, out totalPage);
			return ErrorCode.Ok("查询消费信息成功!");
		}
	}

	[OperationContract]
	public ErrorCode CreateConsume(ConsumInfo info, LoginInfo actor, out ConsumInfo newInfo)
	{
		newInfo = null;
		lock (sync)
		{
			if (!LoggedIn(actor)) return NotLoggedIn();
			if (info == null || !clients.TryGetValue(info.ClientID, out ClientInfo c)) return ErrorCode.Fail("客户编号不存在!");
			ConsumInfo r = info.Copy();
			r.ID = nextConsumeID++;
			r.CreateDate = DateTime.Now;
			r.ClientName = c.ClientName;
			r.IDCard = c.IdentityCard;
			consumes[r.ID] = r;
			newInfo = r.Copy();
			return ErrorCode.Ok("创建消费信息成功!");
		}
	}

	[OperationContract]
	public ErrorCode ModifyConsume(ConsumInfo info, LoginInfo actor)
	{
		lock (sync)
		{
			if (!LoggedIn(actor)) return NotLoggedIn();
			if (info == null || !consumes.TryGetValue(info.ID, out ConsumInfo old)) return ErrorCode.Fail("消费记录不存在!");
			if (!clients.TryGetValue(info.ClientID, out ClientInfo c)) return ErrorCode.Fail("客户编号不存在!");
			ConsumInfo r = info.Copy();
			r.CreateDate = old.CreateDate;
			r.ClientName = c.ClientName;
			r.IDCard = c.IdentityCard;
			consumes[r.ID] = r;
			return ErrorCode.Ok("修改消费信息成功!");
		}
	}

	[OperationContract]
	public ErrorCode DeleteConsume(ConsumInfo info, LoginInfo actor)
	{
		lock (sync)
		{
			if (!LoggedIn(actor)) return NotLoggedIn();
			if (info == null || !consumes.Remove(info.ID)) return ErrorCode.Fail("消费记录不存在!");
			return ErrorCode.Ok("删除消费信息成功!");
		}
	}
}
