<Form>
  <NavButton Name="__navButton1" Text="DoActiveTab" />
  <NavButton Name="__navButton2" Text="DoActiveTab" />
  <NavButton Name="__navButton3" Text="DoActiveTab" />
  <NavButton Name="__navButton4" Text="DoActiveTab" />
  <NavButton Name="__navButton5" Text="DoActiveTab" />
  <NavButton Name="__navButton6" Text="DoActiveTab" />
  <NavButton Name="__navButton7" Text="DoActiveTab" />
  <NavButton Name="__navButton8" Text="DoActiveTab" />
  <PageControl Name="pcNav" />
  <NavButton Name="__navButton9" Text="doShowPage" />
  <NavButton Name="__navButton10" Text="doShowPage" />
  <NavButton Name="loadsaleorder" Text="doShowPage" />
  <NavButton Name="__navButton11" Text="doShowPage" />
  <NavButton Name="__navButton12" Text="doShowPage" />
  <NavButton Name="__navButton13" Text="doShowPage" />
  <NavButton Name="__navButton14" Text="doShowPage" />
  <NavButton Name="__navButton15" Text="doShowPage" />
  <NavButton Name="__navButton16" Text="doShowPage" />
  <NavButton Name="__navButton17" Text="doShowPage" />
  <NavButton Name="__navButton18" Text="doShowPage" />
  <NavButton Name="__navButton19" Text="doShowPage" />
  <NavButton Name="__navButton20" Text="doShowPage" />
  <NavButton Name="__navButton21" Text="doShowPage" />
  <NavButton Name="loadbuyorder" Text="doShowPage" />
  <NavButton Name="__navButton22" Text="doShowPage" />
  <NavButton Name="__navButton23" Text="doShowPage" />
  <NavButton Name="__navButton24" Text="doShowPage" />
  <NavButton Name="__navButton25" Text="doShowPage" />
  <NavButton Name="__navButton26" Text="doShowPage" />
  <NavButton Name="__navButton27" Text="doShowPage" />
  <NavButton Name="__navButton28" Text="doShowPage" />
  <NavButton Name="__navButton29" Text="doShowPage" />
  <NavButton Name="__navButton30" Text="doShowPage" />
  <NavButton Name="__navButton31" Text="doShowPage" />
  <NavButton Name="__navButton32" Text="doShowPage" />
  <NavButton Name="__navButton33" Text="doShowPage" />
  <NavButton Name="__navButton34" Text="doShowPage" />
  <NavButton Name="__navButton35" Text="doShowPage" />
  <NavButton Name="__navButton36" Text="doShowPage" />
  <NavButton Name="__navButton37" Text="doShowPage" />
  <NavButton Name="__navButton38" Text="doShowPage" />
  <NavButton Name="__navButton39" Text="doShowPage" />
  <NavButton Name="__navButton40" Text="doShowPage" />
  <NavButton Name="__navButton41" Text="doShowPage" />
  <NavButton Name="__navButton42" Text="doShowPage" />
  <NavButton Name="__navButton43" Text="doShowPage" />
  <NavButton Name="__navButton44" Text="doShowPage" />
  <NavButton Name="__navButton45" Text="doShowPage" />
  <NavButton Name="__navButton46" Text="doShowPage" />
  <NavButton Name="__navButton47" Text="doShowPage" />
  <NavButton Name="__navButton48" Text="doShowPage" />
  <NavButton Name="__navButton49" Text="doShowPage" />
  <NavButton Name="__navButton50" Text="doShowPage" />
  <NavButton Name="__navButton51" Text="doShowPage" />
  <NavButton Name="__navButton52" Text="doShowPage" />
  <NavButton Name="__navButton53" Text="doShowPage" />
  <NavButton Name="__navButton54" Text="doShowPage" />
  <NavButton Name="__navButton55" Text="doShowPage" />
  <NavButton Name="__navButton56" Text="doShowPage" />
  <NavButton Name="__navButton57" Text="doShowPage" />
  <NavButton Name="__navButton58" Text="doShowPage" />
  <NavButton Name="__navButton59" Text="doShowPage" />
  <NavButton Name="__navButton60" Text="doShowPage" />
  <NavButton Name="__navButton61" Text="doShowPage" />
  <NavButton Name="__navButton62" Text="doShowPage" />
  <NavButton Name="__navButton63" Text="doShowPage" />
  <NavButton Name="__navButton64" Text="doShowPage" />
  <NavButton Name="__navButton65" Text="doShowPage" />
  <NavButton Name="__navButton66" Text="doShowPage" />
  <NavButton Name="__navButton67" Text="doShowPage" />
  <NavButton Name="__navButton68" Text="doShowPage" />
  <NavButton Name="__navButton69" Text="doShowPage" />
  <NavButton Name="__navButton70" Text="doShowPage" />
  <NavButton Name="__navButton71" Text="doShowPage" />
  <NavButton Name="__navButton72" Text="doShowPage" />
  <NavButton Name="__navButton73" Text="doShowPage" />
  <NavButton Name="__navButton74" Text="doShowPage" />
  <NavButton Name="__navButton75" Text="doShowPage" />
  <PageControl Name="abc" />
  <Label Name="__label1" />
  <Label Name="__label2" />
  <Label Name="__label3" />
  <Label Name="__label4" />
  <Label Name="__label5" />
  <Label Name="__label6" />
  <Label Name="__label7" />
  <Label Name="__label8" />
  <Label Name="__label9" />
  <Label Name="__label10" />
  <Label Name="__label11" />
  <Label Name="__label12" />
  <Label Name="__label13" />
  <Label Name="__label14" />
</Form>
