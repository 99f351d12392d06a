/*
 * Carries one property, project_id, spelled in snake_case unlike the PascalCase properties
 * elsewhere here.
 */
namespace ShareCommon
{
    public class ServiceAccountKey
    {
        public string project_id { get; set; }
    }
}
