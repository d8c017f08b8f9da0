<Form>
  <ImageButton Name="__imageButton1" />
  <ImageButton Name="__imageButton2" />
</Form>
