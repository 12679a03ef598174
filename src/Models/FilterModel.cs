/*
 * Pairs a filter's display name with its matching channel count.
 */
namespace TaradodatApp.Models
{
    public class FilterModel
    {
        public string FilterName { get; set; }
        public int ChnnelsCount { get; set; }
    }
}
