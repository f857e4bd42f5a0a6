using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Data;
using EltaVik.PTService;

namespace EltaVik
{
    public class HistoryConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            ExerciseInfo info = (ExerciseInfo)value;
            var temp = new StringBuilder();

            if(info.sets > 0)
                temp.AppendFormat("Set {0}    ", info.sets);

            if (info.reps < 0)
                info.reps = 0;
            
            temp.AppendFormat("{0} reps, ", info.reps);

            if (info.weightUsed > 0)
                temp.AppendFormat("{0} lbs, ", info.weightUsed);

            if (temp.Length > 0)
                temp.Remove(temp.Length - 2, 2);
            

            return temp.ToString();
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return new Exception("Not implemented");
        }
    }
}
