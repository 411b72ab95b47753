/*
 * Starts the web app with MVC controllers and views, and gives each request its own district
 * repository from the container.
 */
using GALREVAN.Dictionary.Business.Province;
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.DependencyInjection;

var builder = WebApplication.CreateBuilder(args);
builder.Services.AddControllersWithViews();
builder.Services.AddScoped<IDistrictRepository, DistrictRepository>();

var app = builder.Build();
app.MapDefaultControllerRoute();
app.Run();
