// The host: builds the scene and runs its frames on typed commands (see README.md).
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Host
{
    public static void Main()
    {
        Scene.Build();
        string line;
        // The loop ends at the end of input or on a line that is "quit" once trimmed, so " quit "
        // also ends it.
        while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
        {
            // An exception from one command is printed and the loop goes on; the state line below
            // is printed after every line, failed ones included.
            try
            {
                Do(line);
            }
            catch (Exception e)
            {
                Console.WriteLine("error " + e);
            }
            Console.WriteLine("state " + MainGame.instance._state);
        }
    }

    // wait S | tap NAME | send NAME METHOD [ARG]
    public static void Do(string line)
    {
        string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (w.Length >= 2 && w[0] == "wait")
        {
            // Frames run at 30 a second, so "wait 1.5" gives Round(45) = 45 frames, and anything
            // under 1/60 second gives none. The invariant culture means a decimal point is always
            // a dot, and a bad number throws into Main's catch.
            for (int i = (int)Math.Round(float.Parse(w[1], CultureInfo.InvariantCulture) * 30); i > 0; i--) Engine.Frame();
        }
        else if (w.Length == 2 && w[0] == "tap")
        {
            // Active objects with a Collider2D come first, and the stable sort keeps scene order
            // among equals. The press goes to whatever active collider first covers that screen
            // point, which need not be the named object.
            GameObject g = Engine.All.Where(o => o.name == w[1] && o.activeInHierarchy).OrderBy(o => o.GetComponent<Collider2D>() ? 0 : 1).FirstOrDefault();
            if (!g)
            {
                Console.WriteLine("no active " + w[1]);
                return;
            }
            Vector3 p = Camera.main.WorldToScreenPoint(g.transform.position);
            Engine.Mouse(p, true);
            Engine.Frame();
            Engine.Mouse(p, false);
            Engine.Frame();
        }
        else if (w.Length >= 3 && w[0] == "send")
        {
            // Unlike tap, this also finds an inactive object. ARG goes as an int when it parses,
            // otherwise as the string, and with no ARG nothing is passed.
            GameObject g = Engine.All.FirstOrDefault(o => o.name == w[1]);
            if (!g)
            {
                Console.WriteLine("no " + w[1]);
                return;
            }
            g.SendMessage(w[2], w.Length < 4 ? null : int.TryParse(w[3], out int n) ? n : w[3]);
        }
        else
        {
            Console.WriteLine("commands: wait S, tap NAME, send NAME METHOD [ARG], quit");
        }
    }
}
