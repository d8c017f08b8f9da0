<Form>
  <XWGrid Name="IntercourseSettinggrid" />
</Form>
