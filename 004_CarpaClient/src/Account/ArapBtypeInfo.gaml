<Form>
  <TextLabel Name="id1" />
  <TextLabel Name="id2" />
  <TextLabel Name="id3" />
  <TextLabel Name="id4" />
  <TextLabel Name="id5" />
  <TextLabel Name="id6" />
  <TextLabel Name="id7" />
  <TextLabel Name="id8" />
  <TextLabel Name="id9" />
</Form>
