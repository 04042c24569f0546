using AutoMapper;
using DORDEBEX_Core.Enums;
using DORDEBEX_Core.Helper;
using DORDEBEX_DTO;
using DORDEBEX_IBasicRepository;
using DORDEBEX_IStockRepository;
using DORDEBEX_Model.Models;
using Microsoft.Extensions.DependencyInjection;
using SqlSugar;

namespace DORDEBEX_Example
{
    /// <summary>
    /// Does the part of the web host that in the full system creates the library's classes: one
    /// SqlSugarClient on a SQLite file, and each repository and service created once and registered
    /// under the library's interfaces that it implements.
    /// </summary>
    public static class ExampleServices
    {
        public static IServiceProvider Create(string databasePath)
        {
            var services = new ServiceCollection();
            services.AddSingleton<ISqlSugarClient>(new SqlSugarClient(new ConnectionConfig { ConnectionString = $"Data Source={databasePath}", DbType = DbType.Sqlite }));
            services.AddSingleton(new MapperConfiguration(x => x.AddProfile<CustomProfile>()).CreateMapper());
            var library = typeof(CustomProfile).Assembly;
            foreach (var type in library.GetTypes().Where(x => x.IsClass && !x.IsAbstract))
            {
                foreach (var service in type.GetInterfaces().Where(x => x.Assembly == library && !x.IsGenericType))
                {
                    services.AddSingleton(service, type);
                }
            }
            return services.BuildServiceProvider();
        }

        /// <summary>
        /// Stores a pallet ready for outbound at a new location: a detail a material, with the
        /// pallet code as batch number.
        /// </summary>
        public static Dt_StockInfo AddStock(IServiceProvider services, string palletCode, string locationCode, DateTime inDate, params (string materielCode, decimal quantity)[] details)
        {
            var stockInfo = new Dt_StockInfo
            {
                PalletCode = palletCode,
                LocationCode = locationCode,
                InDate = inDate,
                StockStatus = StockStatusEmun.可出库.ObjToInt(),
                Details = details.Select(x => new Dt_StockInfoDetail { MaterielCode = x.materielCode, MaterielName = x.materielCode, BatchNo = palletCode, StockQuantity = x.quantity, Status = StockStatusEmun.可出库.ObjToInt() }).ToList()
            };
            services.GetRequiredService<IStockInfoRepository>().Db.InsertNav(stockInfo).Include(x => x.Details).ExecuteCommand();
            services.GetRequiredService<ILocationInfoRepository>().AddData(new Dt_LocationInfo { LocationCode = locationCode, LocationStatus = LocationStatusEnum.Outbound.ObjToInt() });
            return stockInfo;
        }
    }
}
