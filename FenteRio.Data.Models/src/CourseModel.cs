/*
 * Holds a course title and description as plain strings.
 */
namespace FenteRio.Data.Models
{
    public class CourseModel
    {
        public string Title { get; set; }
        public string Description { get; set; }
    }
}
