// Stand-in for the academy's server: serves ICoursesSoapService over SOAP at /CoursesService.asmx.
// Start it with --urls http://127.0.0.1:PORT.
using System;
using System.IO;
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.DependencyInjection;
using mRegistration.Model;
using SoapCore;

namespace CoursesService
{
    public static class CoursesServiceHost
    {
        public static WebApplication Build(string[] args)
        {
            var builder = WebApplication.CreateBuilder(args);
            builder.Services.AddSoapCore();
            builder.Services.AddSingleton<ICoursesSoapService>(new CoursesService(Path.Combine(AppContext.BaseDirectory, "seed.json")));
            var app = builder.Build();
            ((IApplicationBuilder)app).UseSoapEndpoint<ICoursesSoapService>("/CoursesService.asmx", new SoapEncoderOptions(), SoapSerializer.DataContractSerializer);
            return app;
        }

        public static void Main(string[] args)
        {
            Build(args).Run();
        }
    }
}
