/*
 * Prints an endless series of Russian console lines, one per second. On each pass the loop picks
 * one of four kinds at random: a line from a fixed list, an arithmetic question, a fresh random
 * number or a set fact. One Random instance drives every choice.
 */
using System;
using System.Threading;

class Program
{
    static void Main()
    {
        Random random = new Random();
        // The number in this entry is drawn once here, so it repeats whenever picked, unlike case
        // 2.
        string[] jokes = {
            "Почему курица перешла дорогу?",
            "Сколько будет 2 + 2 * 2?",
            "Всё, что не убивает нас, делает нас сильнее.",
            "Случайное число: " + random.Next(1, 1000),
            "Загадка: Что можно сломать, даже не трогая?",
            "Факт: Земля вращается вокруг Солнца.",
            "Сколько весит килограмм пуха?",
            "Зачем программисту пустыня? Чтобы писать код на песке!",
            "Сколько байт в гигабайте?",
            "Загадка: Что идет вверх, но никогда не опускается?" };


        while (true)
        {
            // The upper bound is exclusive, giving 0 to 3, one per case.
            int index = random.Next(0, 4);
            switch (index)
            {
                case 0:
                    Console.WriteLine(jokes[random.Next(jokes.Length)]);
                    break;
                case 1:
                    // The operands are 1 to 99, and the question is printed without being
                    // evaluated.
                    int a = random.Next(1, 100);
                    int b = random.Next(1, 100);
                    string[] operators = { "+", "-", "*", "/" };
                    string op = operators[random.Next(operators.Length)];
                    Console.WriteLine($"Сколько будет {a} {op} {b}?");
                    break;
                case 2:
                    Console.WriteLine($"Случайное число: {random.Next(1, 1000)}");
                    break;
                case 3:
                    Console.WriteLine("Факт: Коты спят в среднем 12-16 часов в день.");
                    break;
            }

            // The loop has no exit and runs until the process is stopped.
            Thread.Sleep(1000);
        }
    }
}
