/*
 * WPF binding converter that turns an ExerciseInfo into a one-line history entry such as "Set 3
 * 10 reps, 135 lbs". The set and weight parts appear only when positive.
 */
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
            var text = new StringBuilder();

            if(info.sets > 0)
                text.AppendFormat("Set {0}    ", info.sets);

            // Negative reps are clamped to zero on the bound object itself, not only in the text.
            if (info.reps < 0)
                info.reps = 0;
            
            text.AppendFormat("{0} reps, ", info.reps);

            if (info.weightUsed > 0)
                text.AppendFormat("{0} lbs, ", info.weightUsed);

            // Drops the trailing ", " left by the last part. For example, sets 0, reps 8 and
            // weight 0 give "8 reps, ", which becomes "8 reps".
            if (text.Length > 0)
                text.Remove(text.Length - 2, 2);
            

            return text.ToString();
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return new Exception("Not implemented");
        }
    }
}
