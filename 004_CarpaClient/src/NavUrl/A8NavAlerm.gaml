<Form>
  <HiddenField Name="h0" />
  <HiddenField Name="h1" />
  <HiddenField Name="h2" />
  <HiddenField Name="h3" />
  <HiddenField Name="h4" />
  <HiddenField Name="h5" />
  <HiddenField Name="h6" />
  <HiddenField Name="h7" />
  <HiddenField Name="h8" />
  <HiddenField Name="h9" />
  <HiddenField Name="h10" />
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
</Form>
