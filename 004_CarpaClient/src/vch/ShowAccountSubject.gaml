<Form>
  <Label Name="labAccountSubject" />
</Form>
