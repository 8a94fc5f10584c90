/*
 * Holds an employee's display data, four image strings and two hour values, and derives a
 * one-letter sort key from the name.
 */
using System;

namespace FenteRio.Models
{
    public class Employee
    {
        public string Name { get; set; }
        public string Location { get; set; }
        public string Group { get; set; }
        public string Details { get; set; }
        public string Image { get; set; }
        public string Image1 { get; set; }
        public string Image2 { get; set; }
        public string Image3 { get; set; }
        public int SHour { get; set; }
        public int THour { get; set; }

        public string NameSort
        {
            get
            {
                // Null, empty or whitespace-only names give "?"; otherwise the first character is
                // upper-cased, so "zeta" gives "Z", while " x" gives a space.
                if (string.IsNullOrWhiteSpace(this.Name) || this.Name.Length == 0)
                    return "?";
                return this.Name[0].ToString().ToUpper();
            }
        }
    }
}
