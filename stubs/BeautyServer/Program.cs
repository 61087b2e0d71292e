// Stands in for the Beauty web service (the real server can't be had).
// Serves the SOAP endpoint /BeautyParlor/Beauty.asmx on the address given by --urls.
using SoapCore;

var builder = WebApplication.CreateBuilder(new WebApplicationOptions
{
	Args = args,
	ContentRootPath = AppContext.BaseDirectory
});
if (string.IsNullOrEmpty(builder.Configuration["urls"]))
{
	builder.WebHost.UseUrls("http://127.0.0.1:8090");
}

builder.Services.AddSoapCore();
builder.Services.AddSingleton(new BeautyService(builder.Configuration.GetSection("Beauty")));

var app = builder.Build();
((IApplicationBuilder)app).UseSoapEndpoint<BeautyService>("/BeautyParlor/Beauty.asmx", new SoapEncoderOptions(), SoapSerializer.XmlSerializer);
app.Run();
