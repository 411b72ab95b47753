using System;
using System.Collections.Generic;

namespace GALREVAN.PortalModules.Products.Models
{
    /// <summary>
    /// The visitor's search filters, bound from the query string; a list holds one item per chosen
    /// value and DateTime.MinValue marks an unset date.
    /// </summary>
    public class SearchQueryModel
    {
        public string TuKhoa { get; set; }
        public List<string> LinhVuc { get; set; }
        public List<string> TinhTrang { get; set; }
        public List<string> LoaiHinhToChuc { get; set; }
        public List<string> DiaPhuong { get; set; }
        public List<string> NhomSanPham { get; set; }
        public List<string> LoaiSanPham { get; set; }
        public List<string> DanhMucKhac { get; set; }
        public string isOCOP { get; set; }
        public string IsAgricultureProduct { get; set; }
        public DateTime ConHan { get; set; }
        public DateTime SapHetHan { get; set; }
        public DateTime HetHan { get; set; }
    }
}
