/*
 * Holds weather readings and keeps rolling time windows of single values. stickReading marks
 * missing data with NaN and a fixed sentinel date. It renders those values two ways:
 * culture-invariant with "null" for storage, and current-culture with "---" for display. timePipe
 * keeps reading objects, each a value with its timestamp, and drops any reading older than its
 * window of seconds whenever add is called. It computes plain, circular, minimum and maximum
 * aggregates over whatever remains.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace USBWS
{
    public class stickReading
    {
        private DateTime _timestamp;
        private double _temperature;
        private double _pressure;
        private double _humidity;
        private double _dewpoint;

        public stickReading(DateTime time, double press, double temp, double hum, double dewp)
        {
            _timestamp = time;
            _temperature = temp;
            _pressure = press;
            _humidity = hum;
            _dewpoint = dewp;
        }

        /// <summary>
        /// Marks every field as missing, so the formatters print "null" or "---" until the
        /// properties are set.
        /// </summary>
        public stickReading()
        {
            _timestamp = noDate;
            _temperature = double.NaN;
            _pressure = double.NaN;
            _humidity = double.NaN;
            _dewpoint = double.NaN;
        }

        /// <summary>
        /// Every formatter compares against this sentinel by equality, so a real reading stamped
        /// exactly at midnight on 2000-01-01 would also print as null.
        /// </summary>
        private static DateTime noDate = new DateTime(2000, 1, 1, 0, 0, 0);

        public DateTime timestamp
        {
            get { return _timestamp; }
            set { _timestamp = value; }
        }

        public double temperature
        {
            get { return _temperature; }
            set { _temperature = value; }
        }

        public double pressure
        {
            get { return _pressure; }
            set { _pressure = value; }
        }

        public double humidity
        {
            get { return _humidity; }
            set { _humidity = value; }
        }

        public double dewpoint
        {
            get { return _dewpoint; }
            set { _dewpoint = value; }
        }

        public string dewPointSQL
        {
            get { return doubleSQL(_dewpoint); }
        }

        public string pressureSQL
        {
            get { return doubleSQL(_pressure); }
        }

        public string temperatureSQL
        {
            get { return doubleSQL(_temperature); }
        }

        public string humiditySQL
        {
            get { return doubleSQL(_humidity); }
        }

        public string dewPointString
        {
            get { return doubleOut(_dewpoint); }
        }

        public string pressureString
        {
            get { return doubleOut(_pressure); }
        }

        public string temperatureString
        {
            get { return doubleOut(_temperature); }
        }

        public string humidityString
        {
            get { return doubleOut(_humidity); }
        }

        public string timestampString
        {
            get { return dateOut(_timestamp); }
        }

        /// <summary>
        /// The fields come out as local time, UTC time, temperature, pressure, humidity and
        /// dewpoint, which is not the constructor's pressure-then-temperature order. The sentinel
        /// skips UTC conversion so that it still matches and prints "null". A default instance
        /// gives "null;null;null;null;null;null".
        /// </summary>
        public string toOneLine(char delimiter = ';')
        {
            return dateOut(_timestamp) + delimiter + dateOut(_timestamp == noDate ? noDate : _timestamp.ToUniversalTime()) + delimiter + doubleSQL(_temperature) + delimiter + doubleSQL(_pressure) + delimiter + doubleSQL(_humidity) + delimiter + doubleSQL(_dewpoint);
        }

        private string doubleSQL(double n)
        {
            if (double.IsNaN(n))
            {
                return "null";
            }
            else
            {
                // Always a decimal point, whatever the machine's culture.
                return n.ToString("0.0", CultureInfo.InvariantCulture);
            }
        }

        private string doubleOut(double n)
        {
            if (double.IsNaN(n))
            {
                return "---";
            }
            else
            {
                // Uses the current culture, so unlike doubleSQL this may print a comma. For
                // example, 3.14159 becomes "3.1".
                return n.ToString("0.0");
            }
        }

        private string dateOut(DateTime d)
        {
            if (d == noDate)
            {
                return "null";
            }
            else
            {
                // Uses a 24-hour clock with no time zone marker, so local and UTC columns look
                // alike.
                return d.ToString("yyyy-MM-dd HH:mm:ss");
            }
        }
    }

    public class reading
    {
        private double _value;
        private DateTime _timestamp;

        public reading(double value)
        {
            _value = value;
            // Stamped with the local clock, which is the same clock timePipe.clean measures
            // against.
            _timestamp = DateTime.Now;
        }

        public reading(DateTime ts, double value)
        {
            _value = value;
            _timestamp = ts;
        }

        public double value { get { return _value; } set { _value = value; } }
        public DateTime timestamp { get { return _timestamp; } }
    }

    public class timePipe
    {
        private int _seconds;
        /// <summary>
        /// Public, so code outside the class can add to the list directly, and those items are not
        /// trimmed until clean runs.
        /// </summary>
        public List<reading> _readings;

        public timePipe(int secondsToKeep)
        {
            _seconds = secondsToKeep;
            _readings = new List<reading>();
        }

        public int clean()
        {
            // Returns how many readings were dropped. With 60 seconds kept, a reading stamped 61
            // seconds ago is removed and one stamped 59 seconds ago stays.
            return _readings.RemoveAll(Element => Element.timestamp < DateTime.Now.AddSeconds(-_seconds));
        }

        public reading find(DateTime when)
        {
            // Requires an exact timestamp match and returns the first one found, or null.
            return _readings.Find(Element => Element.timestamp == when);
        }

        public void add(double value)
        {
            reading r = new reading(value);
            _readings.Add(r);
            clean();
        }

        public void add(reading r)
        {
            _readings.Add(r);
            clean();
        }

        /// <summary>
        /// Skips trimming, so call clean afterwards to apply the window.
        /// </summary>
        public void addFast(reading r)
        {
            _readings.Add(r);
        }

        /// <summary>
        /// Gives the same number as count.
        /// </summary>
        public int Count { get { return _readings.Count(); } }
        public int seconds { get { return _seconds; } }
        public int count { get { return _readings.Count; } }

        public void clear() { _readings.Clear(); }

        public double avg
        {
            get
            {
                if (_readings.Count > 0)
                {
                    double sum = 0;
                    foreach (reading r in _readings)
                    {
                        sum += r.value;
                    }
                    return sum / _readings.Count;
                }
                // An empty pipe also returns 0, which looks the same as a true average of zero.
                return 0;
            }
        }

        public double angularAvg
        {
            get
            {
                if (_readings.Count > 0)
                {
                    double sinSum = 0;
                    double cosSum = 0;
                    foreach (reading r in _readings)
                    {
                        sinSum += Math.Sin(r.value * Math.PI / 180);
                        cosSum += Math.Cos(r.value * Math.PI / 180);
                    }
                    sinSum /= _readings.Count;
                    cosSum /= _readings.Count;
                    // Values are in degrees. For 350 and 10 the sines cancel and the cosines are
                    // positive, so the result is 0, where avg would give 180. Adding 360 before
                    // the modulo maps Atan2's range of -180 to 180 onto 0 to 360.
                    return (Math.Atan2(sinSum, cosSum) * 180 / Math.PI + 360) % 360;
                }
                return 0;
            }
        }

        public double max
        {
            get
            {
                // An empty pipe returns double.MinValue.
                double highest = double.MinValue;
                foreach (reading r in _readings)
                {
                    if (r.value > highest)
                    {
                        highest = r.value;
                    }
                }
                return highest;
            }
        }

        public double min
        {
            get
            {
                // An empty pipe returns double.MaxValue.
                double lowest = double.MaxValue;
                foreach (reading r in _readings)
                {
                    if (r.value < lowest)
                    {
                        lowest = r.value;
                    }
                }
                return lowest;
            }
        }

        public List<double> values
        {
            get
            {
                // A new list each call, so changing it leaves the pipe untouched.
                List<double> l = new List<double>();
                foreach (reading r in _readings)
                {
                    l.Add(r.value);
                }
                return l;
            }
        }

        public List<reading> readings
        {
            get
            {
                // The list is new, but the reading objects are shared with the pipe, so setting a
                // value through one changes the pipe.
                List<reading> l = new List<reading>();
                foreach (reading r in _readings)
                {
                    l.Add(r);
                }
                return l;
            }
        }
    }
}
