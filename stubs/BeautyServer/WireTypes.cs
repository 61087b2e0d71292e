// Stands in for the Beauty web service (the real server can't be had).
// Wire types: field names and types as in the client's proxy src/MRYServer/Reference.cs.
using System.Xml.Serialization;

[XmlType(Namespace = "http://tempuri.org/")]
public class ErrorCode
{
	public int Code;
	public string Msg;

	public static ErrorCode Ok(string msg) { return new ErrorCode { Code = 0, Msg = msg }; }
	public static ErrorCode Fail(string msg) { return new ErrorCode { Code = 1, Msg = msg }; }
}

[XmlType(Namespace = "http://tempuri.org/")]
public class LoginInfo
{
	public string LoginID;
	public string Password;
	public string Creator;
	public int UserType;
	public DateTime CreateDate;

	public LoginInfo Copy() { return (LoginInfo)MemberwiseClone(); }
}

[XmlType(Namespace = "http://tempuri.org/")]
public class ConsumInfo
{
	public int ID;
	public int ClientID;
	public string ClientName;
	public string IDCard;
	public string Server;
	public string Doctor;
	public string Assist;
	public int MRYID;
	public string MRYName;
	public string Consume1;
	public string Consume2;
	public string Consume3;
	public string Consume4;
	public string Consume5;
	public int Total;
	public float Discount;
	public int Pay;
	public DateTime CreateDate;

	public ConsumInfo Copy() { return (ConsumInfo)MemberwiseClone(); }
}

[XmlType(Namespace = "http://tempuri.org/")]
public class ClientInfo
{
	public int ClientID;
	public int MRYID;
	public string MRYName;
	public string ClientName;
	public string IdentityCard;
	public string Province;
	public string Gender;
	public string Mobile;
	public string Age;
	public string Height;
	public string Weight;
	public string Waistline;
	public string Circumference;
	public string HipLine;
	public string Address;

	public ClientInfo Copy() { return (ClientInfo)MemberwiseClone(); }
}
