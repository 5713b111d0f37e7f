/*
 * Plays a sequence of story slides, one per text path, stacked inside this control with only the
 * current one visible. Every slide gets the same callback. Each click on a slide's label advances
 * indexSlide, swaps visibility and labels the last slide "SAIR"; a click past the last slide
 * removes this control from its parent.
 */
using ProjectAuxProcessingImagesGameResources.images;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace ProjetoAmazonia.Views.Controls
{
    public partial class CtrlContaAHistoria : UserControl
    {
        int indexSlide;

        List<CrtlSlideHistoria> slides = new List<CrtlSlideHistoria>();
        /// <summary>
        /// The list needs at least one path, since slides[0] is shown directly.
        /// </summary>
        public CtrlContaAHistoria(List<string> fileNameTextSlides, Form parent)
        {
            InitializeComponent();
            this.DoubleBuffered = true;

            Parent = parent;

            indexSlide = 0;

            for (int i = 0; i < fileNameTextSlides.Count; i++)
            {
                slides.Add(new CrtlSlideHistoria(fileNameTextSlides[i], CallBackFunctionProximoSlideOuTermina));
                Controls.Add(slides[i]);
            }

            slides[0].Visible = true;
            Refresh();
        }

        private void CallBackFunctionProximoSlideOuTermina()
        {
            // The index is incremented before the check, so it points at the slide about to be
            // shown.
            indexSlide++;

            // With three slides, clicks take indexSlide to 1, then 2, then 3; 3 equals the count,
            // so the story ends.
            if (indexSlide >= slides.Count)
            {
                Parent.Controls.Remove(this);
                Visible = false;
                return;
            }

            slides[indexSlide - 1].Visible = false;
            slides[indexSlide].Visible = true;

            // The first slide keeps the text "prossiga:" set in InitializeComponent, because
            // labels change only when advancing.
            if (indexSlide >= slides.Count - 1)
            {
                slides[indexSlide].lblProximoSlide.Text = "SAIR";
            }
            else
            {
                slides[indexSlide].lblProximoSlide.Text = "prossiga";
            }
        }

        /// <summary>
        /// Manual scenarios run a two-slide or three-slide story inside an 800 by 600 form.
        /// </summary>
        public class Testes
        {
            public Testes()
            {
                CenarioVisualizacaoControlContarHistoria_2();
            }

            private void CenarioVisualizacaoControlContarHistoria_2()
            {
                Form form = new Form()
                {
                    Size = new Size(800, 600),
                    Location = new Point(0, 0)
                };
                new CtrlContaAHistoria(new List<string>() {@"textos/Slide O Futuro/Slide1DuranteACriseClimatica.txt",
                                                           @"textos/Slide O Futuro/Slide2CriseEnergetica.txt"}, form);
                form.ShowDialog();
            }

            private void CenarioVisualizacaoControlContarHistoria()
            {
                Form form = new Form()
                {
                    Size = new Size(800, 600),
                    Location = new Point(0, 0)
                };
                new CtrlContaAHistoria(new List<string>() {@"textos/Slides Start/Slide1Comeco.txt",
                                                           @"textos/Slides Start/Slide2Comeco.txt",
                                                           @"textos/Slides Start/Slide3Comeco.txt"}, form);
                form.ShowDialog();
            }
        }
    }
}
