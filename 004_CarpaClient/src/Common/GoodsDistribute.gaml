<Form>
  <Label Name="fullname" />
  <XWGrid Name="grid" />
  <Button Name="btnPrev" Text="Parent ids are child ids with the last five characters removed" />
  <Button Name="btnNext" Text="OnNextLayer" />
</Form>
